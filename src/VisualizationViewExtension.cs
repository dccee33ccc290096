using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Dynamo.ViewModels;
using Dynamo.Wpf.Extensions;
using GenerativeDesign.Dynamo.GraphModel.Enums;
using GenerativeDesign.Dynamo.Visualization.Helpers;
using GenerativeDesign.Dynamo.Visualization.ViewModels;

namespace GenerativeDesign.Dynamo.Visualization
{
    /// <summary>
    /// The view extension that Dynamo loads: a frame for each node and a marker for each connector
    /// of the current workspace, drawn on the workspace canvas.
    /// </summary>
    public class VisualizationViewExtension : IViewExtension
    {
        private readonly ObservableCollection<MarkerViewModel> markers = new ObservableCollection<MarkerViewModel>();

        /// <summary>
        /// The frames, where the rest of the program finds a node's frame by GUID and sets its
        /// Status and ZIndex.
        /// </summary>
        public ObservableCollection<IVisualizationViewModel> Frames { get; } = new ObservableCollection<IVisualizationViewModel>();

        public string UniqueId => "5c3f1a52-7d1e-4f0b-9b51-2f8e8a6c4d10";
        public string Name => "Visualization";

        public void Startup(ViewStartupParams viewStartupParams)
        {
        }

        public void Loaded(ViewLoadedParams viewLoadedParams)
        {
            Window window = viewLoadedParams.DynamoWindow;
            window.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/GenerativeDesign.Dynamo.Visualization;component/Views/DataTemplates.xaml")
            });

            var dynamoViewModel = (DynamoViewModel)window.DataContext;
            WorkspaceViewModel workspace = dynamoViewModel.CurrentSpaceViewModel;
            var dispatcher = new ThreadDispatcher(window.Dispatcher);
            Mirror(workspace.Nodes, Frames, node => new ExampleViewViewModel(node, NodeStatus.None));
            Mirror(workspace.Connectors, markers, connector => new MarkerViewModel(connector, dynamoViewModel, dispatcher));

            workspace.WorkspaceElements.Add(new CollectionContainer { Collection = Frames });
            workspace.WorkspaceElements.Add(new CollectionContainer { Collection = markers });
        }

        /// <summary>
        /// Makes a view model for each item of source, and adds or removes them as items come and go.
        /// </summary>
        private static void Mirror<TItem, TViewModel>(ObservableCollection<TItem> source,
            ObservableCollection<TViewModel> target, Func<TItem, TViewModel> create)
        {
            var made = new Dictionary<TItem, TViewModel>();
            void Update()
            {
                foreach (TItem item in made.Keys.Except(source).ToList())
                {
                    target.Remove(made[item]);
                    made.Remove(item);
                }
                foreach (TItem item in source.Except(made.Keys).ToList())
                {
                    made[item] = create(item);
                    target.Add(made[item]);
                }
            }
            Update();
            source.CollectionChanged += (sender, e) => Update();
        }

        public void Shutdown()
        {
        }

        public void Dispose()
        {
        }
    }
}
