/*
 * Runs model health rules in the background and publishes the results as snapshots through events.
 * A refresh request restarts a UI timer, so a burst of requests collapses into one run. When the
 * timer fires, or RefreshNow is called, EvaluateAsync reads the current project and active
 * diagram, cancels any earlier run and hands the work to the thread pool through EvaluateCore,
 * optionally under a shared lock. A finished result is kept only if no newer run or evaluator
 * rebuild has started and the project and diagram are still the ones that were evaluated;
 * otherwise it is dropped or another refresh is queued. Started, completed and failed events are
 * posted to the synchronization context captured at construction.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using GarreTix.Controls.EnhancedList;
using ElleRen.Core.ModelHealth;
using Timer = System.Windows.Forms.Timer;

namespace ElleRen.Sidebars.ModelHealth
{
    using Properties = ElleRen.Properties;

    public sealed class ModelHealthEvaluationService : IDisposable
    {
        private readonly Func<Core.Projecting.Project> projectProvider;
        private readonly Func<Core.Projecting.Diagram> activeDiagramProvider;
        private readonly Timer refreshTimer;
        private readonly ModelHealthRuleSettings settings;
        /// <summary>
        /// The constructor captures SynchronizationContext.Current, so building the service on the
        /// UI thread makes the event handlers run there. With no context, handlers run inline on
        /// whichever thread raises them.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        private ModelHealthEvaluator projectEvaluator;
        private ModelHealthEvaluator diagramEvaluator;
        private CancellationTokenSource refreshCancellation;
        /// <summary>
        /// This lock is optional and may be shared. When it is set, each evaluation holds it, so
        /// evaluations are serialized with any other code that locks the same object.
        /// </summary>
        private readonly object evaluationLock;
        /// <summary>
        /// Each evaluation start and each evaluator rebuild increments this number. A finishing
        /// evaluation whose number no longer matches knows its result is outdated and discards it.
        /// </summary>
        private int refreshVersion;
        private bool disposed;

        public ModelHealthEvaluationService(
            Func<Core.Projecting.Project> projectProvider,
            Func<Core.Projecting.Diagram> activeDiagramProvider,
            ModelHealthRuleSettings settings = null,
            object evaluationLock = null)
        {
            this.projectProvider = projectProvider ?? throw new ArgumentNullException(nameof(projectProvider));
            this.activeDiagramProvider = activeDiagramProvider ?? throw new ArgumentNullException(nameof(activeDiagramProvider));
            // With no explicit settings, the rules use whatever settings the store currently
            // exposes.
            this.settings = settings ?? ModelHealthRuleSettingsStore.Current;
            this.evaluationLock = evaluationLock;

            synchronizationContext = SynchronizationContext.Current;

            // This is a Windows Forms timer, so Tick runs on the UI message loop. The interval is
            // the quiet period that must pass after the last request before an evaluation starts.
            refreshTimer = new Timer
            {
                Interval = 350
            };
            refreshTimer.Tick += RefreshTimer_Tick;

            RebuildEvaluators(requestRefresh: false);
        }

        public event EventHandler EvaluationStarted;
        public event EventHandler<ModelHealthEvaluationCompletedEventArgs> EvaluationCompleted;
        public event EventHandler<Exception> EvaluationFailed;

        public ModelHealthEvaluationSnapshot CurrentSnapshot { get; private set; }

        public bool IsEvaluating { get; private set; }

        public int RefreshDelay
        {
            get => refreshTimer.Interval;
            // Values are clamped to at least 50 ms, so setting 10 gives an interval of 50.
            set => refreshTimer.Interval = Math.Max(50, value);
        }

        public void RebuildEvaluators()
        {
            RebuildEvaluators(requestRefresh: true);
        }

        private void RebuildEvaluators(bool requestRefresh)
        {
            // Bumping the version and cancelling here make any run still using the old evaluators
            // drop its result instead of publishing it.
            Interlocked.Increment(ref refreshVersion);
            CancelCurrentEvaluation();

            projectEvaluator = new ModelHealthEvaluator(
                DefaultModelHealthRules.CreateProjectRules(),
                settings
            );

            diagramEvaluator = new ModelHealthEvaluator(
                DefaultModelHealthRules.CreateDiagramReadabilityRules(),
                settings
            );

            // The constructor passes false, so building the service does not start an evaluation
            // by itself.
            if (requestRefresh)
                RequestRefresh();
        }

        public void RequestRefresh()
        {
            if (disposed)
                return;

            // When background analysis is switched off, the pending timer is stopped and a running
            // evaluation is cancelled, and no new one is scheduled.
            if (Properties.Settings.Default.DisableBackgroundHealthAnalysis)
            {
                refreshTimer.Stop();
                CancelCurrentEvaluation();
                return;
            }

            // Stopping and starting restarts the countdown. For example, three calls 100 ms apart
            // produce a single evaluation 350 ms after the last call.
            refreshTimer.Stop();
            refreshTimer.Start();
        }
        public void ApplySettings()
        {
            if (disposed)
                return;

            if (Properties.Settings.Default.DisableBackgroundHealthAnalysis)
            {
                refreshTimer.Stop();
                CancelCurrentEvaluation();

                // When analysis is disabled, the last published snapshot is raised again so
                // listeners receive it once more.
                if (CurrentSnapshot != null)
                    RaiseCompleted(CurrentSnapshot);

                return;
            }

            RequestRefresh();
        }
        public void RefreshNow()
        {
            if (disposed)
                return;

            refreshTimer.Stop();
            // This skips the debounce delay. The returned task is discarded, and failures during
            // the evaluation are reported through EvaluationFailed.
            _ = EvaluateAsync();
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes it one-shot; only another RequestRefresh arms it again.
            refreshTimer.Stop();
            _ = EvaluateAsync();
        }

        private async Task EvaluateAsync()
{
    if (disposed)
        return;

    // The project and diagram are read on the calling thread before the work moves to the thread
    // pool, and are compared again after it finishes.
    var project = projectProvider();
    var diagram = activeDiagramProvider();

    int version = Interlocked.Increment(ref refreshVersion);

    CancelCurrentEvaluation();

    var cancellation = new CancellationTokenSource();
    refreshCancellation = cancellation;

    // The evaluators are captured locally so that a rebuild during the run does not swap them
    // under the running work.
    var capturedProjectEvaluator = projectEvaluator;
    var capturedDiagramEvaluator = diagramEvaluator;

    IsEvaluating = true;
    RaiseStarted();

    try
    {
        // The token cancels the task if it has not started yet and is checked inside EvaluateCore
        // between steps. Without ConfigureAwait(false), the continuation returns to the captured
        // context when one exists.
        ModelHealthEvaluationSnapshot snapshot = await Task.Run(
            () => EvaluateCore(project, diagram, capturedProjectEvaluator, capturedDiagramEvaluator, cancellation.Token),
            cancellation.Token
        );

        if (disposed || cancellation.IsCancellationRequested)
            return;

        // For example, if this run took version 5 and a rebuild or a newer run has since made it
        // 6, this result is dropped silently.
        if (version != refreshVersion)
            return;

        // If the project or diagram changed while evaluation ran, the result describes stale
        // input, so a fresh debounced refresh is queued instead of publishing it.
        if (!ReferenceEquals(projectProvider(), snapshot.Project))
        {
            RequestRefresh();
            return;
        }

        if (!ReferenceEquals(activeDiagramProvider(), snapshot.Diagram))
        {
            RequestRefresh();
            return;
        }

        CurrentSnapshot = snapshot;
        RaiseCompleted(snapshot);
    }
    catch (OperationCanceledException)
    {
    }
    catch (Exception ex)
    {
        // Cancellation ends silently in the catch above; any other exception from the rules is
        // forwarded to EvaluationFailed.
        RaiseFailed(ex);
    }
    finally
    {
        IsEvaluating = false;

        // A newer run may already have stored its own source here. The field is cleared only if it
        // still holds this run's source, so the newer one stays cancellable.
        if (ReferenceEquals(refreshCancellation, cancellation))
            refreshCancellation = null;

        cancellation.Dispose();
    }
}

private ModelHealthEvaluationSnapshot EvaluateCore(
    Core.Projecting.Project project,
    Core.Projecting.Diagram diagram,
    ModelHealthEvaluator capturedProjectEvaluator,
    ModelHealthEvaluator capturedDiagramEvaluator,
    CancellationToken cancellationToken)
{
    cancellationToken.ThrowIfCancellationRequested();

    // With no project there is nothing to check. The result is a snapshot whose project, diagram
    // and reports are all null and which carries only the time.
    if (project == null)
    {
        return new ModelHealthEvaluationSnapshot
        {
            Project = null,
            Diagram = null,
            ProjectReport = null,
            DiagramReport = null,
            EvaluatedAt = DateTime.Now
        };
    }

    // The lock is held for the whole evaluation, so code that locks the same object cannot run at
    // the same time as the rules read the model.
    if (evaluationLock != null)
    {
        lock (evaluationLock)
        {
            return EvaluateCoreUnsafe(
                project,
                diagram,
                capturedProjectEvaluator,
                capturedDiagramEvaluator,
                cancellationToken);
        }
    }

    return EvaluateCoreUnsafe(
        project,
        diagram,
        capturedProjectEvaluator,
        capturedDiagramEvaluator,
        cancellationToken);
}

private ModelHealthEvaluationSnapshot EvaluateCoreUnsafe(
    Core.Projecting.Project project,
    Core.Projecting.Diagram diagram,
    ModelHealthEvaluator capturedProjectEvaluator,
    ModelHealthEvaluator capturedDiagramEvaluator,
    CancellationToken cancellationToken)
{
    // Cancellation is checked before and between the two reports, so a superseded run stops at the
    // next boundary rather than finishing both.
    cancellationToken.ThrowIfCancellationRequested();

    ModelHealthReport projectReport = capturedProjectEvaluator.Evaluate(project);

    cancellationToken.ThrowIfCancellationRequested();

    // With no active diagram, only the project rules run and the diagram report stays null.
    ModelHealthReport diagramReport = diagram == null
        ? null
        : capturedDiagramEvaluator.Evaluate(project, diagram);

    cancellationToken.ThrowIfCancellationRequested();

    return new ModelHealthEvaluationSnapshot
    {
        Project = project,
        Diagram = diagram,
        ProjectReport = projectReport,
        DiagramReport = diagramReport,
        EvaluatedAt = DateTime.Now
    };
}

        private void RaiseStarted()
        {
            PostToUi(() =>
            {
                EvaluationStarted?.Invoke(this, EventArgs.Empty);
            });
        }

        private void RaiseCompleted(ModelHealthEvaluationSnapshot snapshot)
        {
            PostToUi(() =>
            {
                EvaluationCompleted?.Invoke(this,
                    new ModelHealthEvaluationCompletedEventArgs(snapshot));
            });
        }

        private void RaiseFailed(Exception exception)
        {
            PostToUi(() =>
            {
                EvaluationFailed?.Invoke(this, exception);
            });
        }

        /// <summary>
        /// The disposed check happens when the action is posted, not when it later runs on the
        /// context.
        /// </summary>
        private void PostToUi(Action action)
        {
            if (action == null)
                return;

            if (disposed)
                return;

            // Post queues the action asynchronously; without a captured context the action runs
            // immediately on the current thread.
            if (synchronizationContext != null)
                synchronizationContext.Post(_ => action(), null);
            else
                action();
        }

        /// <summary>
        /// This only cancels the source; disposing it is left to the finally block in EvaluateAsync
        /// or to Dispose.
        /// </summary>
        private void CancelCurrentEvaluation()
        {
            CancellationTokenSource cancellation = refreshCancellation;

            if (cancellation == null)
                return;

            try
            {
                // Any exception from Cancel is swallowed, so cancelling never interrupts a
                // rebuild, refresh or disposal.
                cancellation.Cancel();
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            if (disposed)
                return;

            // The flag is set first, so in-flight continuations and later posts see it and stop
            // publishing.
            disposed = true;
            refreshTimer.Stop();
            refreshTimer.Tick -= RefreshTimer_Tick;
            refreshTimer.Dispose();

            CancelCurrentEvaluation();
            refreshCancellation?.Dispose();
            refreshCancellation = null;
        }
    }
}
