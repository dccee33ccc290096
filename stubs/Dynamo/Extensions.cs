// Stands in for Dynamo, the host program: what a view extension is handed when Dynamo loads it.
using System;
using System.Windows;

namespace Dynamo.Wpf.Extensions
{
    public interface IViewExtension : IDisposable
    {
        string UniqueId { get; }
        string Name { get; }
        void Startup(ViewStartupParams viewStartupParams);
        void Loaded(ViewLoadedParams viewLoadedParams);
        void Shutdown();
    }

    public class ViewStartupParams
    {
    }

    public class ViewLoadedParams
    {
        public Window DynamoWindow { get; set; }
    }
}
