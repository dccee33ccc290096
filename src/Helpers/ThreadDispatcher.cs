using System;
using System.Windows.Threading;
using GenerativeDesign.Dynamo.Interfaces.Dispatcher;

namespace GenerativeDesign.Dynamo.Visualization.Helpers
{
    /// <summary>
    /// Runs actions on the dispatcher of the thread that owns the Dynamo model (the UI thread):
    /// directly when called there, else through Invoke, which waits until the action has run.
    /// </summary>
    public class ThreadDispatcher : IThreadDispatcher
    {
        private readonly Dispatcher dispatcher;

        public ThreadDispatcher(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public void Execute(Action action)
        {
            if (dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(DispatcherPriority.Normal, action);
        }
    }
}
