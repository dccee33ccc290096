/*
 * Maps a node status to a WPF brush for bindings that colour nodes: errors and breaks are red,
 * running is blue, warnings are yellow, and none or inactive are transparent.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using GenerativeDesign.Dynamo.GraphModel.Enums;

namespace GenerativeDesign.Dynamo.Visualization.Helpers.Converters
{
    [ValueConversion(typeof(NodeStatus), typeof(Brush))]
    public class StatusValueBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a NodeStatus, including null, is rejected with an
            // ArgumentException before the cast below.
            if (!(value is NodeStatus))
                throw new ArgumentException("value not of type NodeStatus");

            switch ((NodeStatus)value)
            {
                case NodeStatus.None:
                    return Brushes.Transparent;

                case NodeStatus.Error:
                case NodeStatus.Break:
                    return Brushes.Red;

                case NodeStatus.Running:
                    return Brushes.Blue;

                case NodeStatus.Inactive:
                    return Brushes.Transparent;

                case NodeStatus.Warning:
                    return Brushes.Yellow;

                // A status value outside the listed cases yields null, so the bound property gets
                // no brush at all.
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
