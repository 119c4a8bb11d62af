/*
 * Runs a publish job on a BackgroundWorker so the caller is not blocked. Publish asks
 * PreparePublish for the arguments and then starts the worker, whose DoWork hands them to the
 * abstract DoPublish on a worker thread. The worker's progress and completion events are re-raised
 * as PublishProgressChanged and PublishCompleted, with this publisher as sender. Items must be set
 * before Publish, since the base PreparePublish throws when there are none.
 */
using System;
using System.ComponentModel;

namespace Cytelor.Drawing.Publish
{
    public abstract class Publisher
    {
        #region Constructor

        public Publisher()
        {
            // Progress reporting and cancellation are enabled so DoPublish may call ReportProgress
            // and observe CancellationPending.
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;

            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);

            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }

        #endregion Constructor
        
        #region Do Export

        protected BackgroundWorker backgroundWorker;

        protected abstract void DoPublish(PublisherArguments args, BackgroundWorker worker, DoWorkEventArgs e);

        #endregion Do Export
        
        #region Background worker events

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. The cast expects whatever PreparePublish returned, and
            // DoPublish receives the event args so it can set Cancel or Result.
            DoPublish((PublisherArguments)e.Argument, backgroundWorker, e);            
        }

        #endregion Background worker events
        
        #region Progress, Completed events

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnPublishProgressChanged(e);
        }

        public event ProgressChangedEventHandler PublishProgressChanged;

        protected virtual void OnPublishProgressChanged(ProgressChangedEventArgs e)
        {            
            if (PublishProgressChanged != null)
                PublishProgressChanged(this, e);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnPublishCompleted(e);
        }

        public event RunWorkerCompletedEventHandler PublishCompleted;

        protected virtual void OnPublishCompleted(RunWorkerCompletedEventArgs e)
        {
            if (PublishCompleted != null)
                PublishCompleted(this, e);
        }

        #endregion Progress, Completed events

        #region Items

        protected PublishItem[] items;

        public PublishItem[] Items
        {
            get { return this.items; }
            set { this.items = value; }
        }        

        #endregion Items
        
        #region Publish

        public void Publish()
        {
            PublisherArguments args = PreparePublish();

            if (args == null)
                return;

            // Throws InvalidOperationException if a previous run is still busy. A null from an
            // overriding PreparePublish makes Publish return without starting a run.
            backgroundWorker.RunWorkerAsync(args);
        }

        public void CancelPublish()
        {
            // Only requests cancellation; the run stops early only if DoPublish checks
            // worker.CancellationPending.
            if (this.backgroundWorker.IsBusy)
                this.backgroundWorker.CancelAsync();
        }

        protected virtual PublisherArguments PreparePublish()
        {
            if (this.items == null || this.items.Length == 0)
            {
                throw new ArgumentNullException("Drawings should be more than zero");
            }

            // The arguments share this array rather than a copy, so changing its elements during a
            // run is seen by DoPublish.
            return new PublisherArguments(this.items);           
        }

        #endregion Publish
    }
}
