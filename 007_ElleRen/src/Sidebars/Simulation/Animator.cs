/*
 * Plays recorded simulation runs on a timer, highlighting on the diagram the element each step
 * ran. Each timer tick calls PerformStep, which clears the diagram's drawing modifications and
 * lets HighlightExecutingStep add styles and advance the position. It then refreshes the diagram
 * through form.Invoke. The position is shared state: runIndex and currentRun pick the run,
 * stepIndex the top-level step, and threadStepIndexes the progress inside parallel steps. Animate
 * starts from the first run, Break pauses and keeps the position, NextStep advances by hand, and
 * Stop resets and clears the highlights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using ElleRen.Core.Simulation;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Sidebars.Simulation
{
    public class Animator
    {
        /// <summary>
        /// Animate and the Runs setter both store a new list, so later changes to the caller's
        /// collection do not reach the animation.
        /// </summary>
        private List<SimulationReport> runs = new List<SimulationReport>();
        /// <summary>
        /// Elapsed fires on a thread-pool thread, so refreshes are marshalled with form.Invoke;
        /// PerformStep stops the timer on entry and restarts it only while started is set, so ticks
        /// never overlap a step.
        /// </summary>
        private System.Timers.Timer animationTimer;
        private IDiagramControlForm form;
        // indexes
        private int runIndex;
        private SimulationReport currentRun;
        /// <summary>
        /// Index of the next top-level step to show; once it reaches Steps.Count, the next tick
        /// moves on to the next run.
        /// </summary>
        private int stepIndex;
        // this is used to track the current step for each thread for parallel steps (there can be multiple levels of depth of parallel steps within a single step)
        private Dictionary<SimulationParallelThread, int> threadStepIndexes = new Dictionary<SimulationParallelThread, int>();
        private ItemStyle activeElementStyle;
        /// <summary>
        /// Break and Stop clear it, so a tick already in progress does not restart the timer.
        /// </summary>
        private bool started = false;
        /// <summary>
        /// Milliseconds per step; it is copied to the timer's Interval only in Animate, so a change
        /// takes effect on the next Animate call.
        /// </summary>
        private int stepDuration = 1000;

        public IDiagramControlForm Form
        {
            get { return this.form; }
        }

        public List<SimulationReport> Runs
        {
            get
            {
                return runs;
            }
            set
            {
                // If the current run is missing from the new list, the position resets, and the
                // next NextStep takes the first run.
                runs = new List<SimulationReport>(value);
                if (!runs.Contains(currentRun))
                {
                    currentRun = null;
                    runIndex = 0;
                    stepIndex = 0;
                }
            }
        }

        public ItemStyle ActiveElementStyle
        {
            get
            {
                return activeElementStyle;
            }
            set
            {
                activeElementStyle = value;
            }
        }

        public int StepDuration
        {
            get { return stepDuration; }
            set { stepDuration = value; }
        }
     

        public Animator(IDiagramControlForm form)
        {
            this.form = form;
            animationTimer = new System.Timers.Timer();
            animationTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            animationTimer.AutoReset = true;
        }

        /// <summary>
        /// Stops the animation and clears all references to animation state.
        /// </summary>
        public void Stop()
        {
            this.stepIndex = 0;
            this.threadStepIndexes.Clear();
            this.form.DiagramControl.DrawingModifications.Clear();
            this.started = false;
            this.animationTimer?.Stop();
            this.form.Invoke(new Action(() => this.form.RefreshDiagram()));
        }

        /// <summary>
        /// Break the animation and keeps state so it can be resumed.
        /// </summary>
        public void Break()
        {
            this.started = false;
            // The highlights and thread counters are kept, so NextStep continues from the same
            // step.
            this.animationTimer?.Stop();
        }

        /// <summary>
        /// Animates several runs in order.  Resets the animation if it is running.
        /// </summary>
        /// <param name="runs"></param>
        public void Animate(IEnumerable<SimulationReport> runs)
        {
            this.started = true;
            this.runs = new List<SimulationReport>(runs);
            this.runIndex = 0;
            this.currentRun = runs.FirstOrDefault();
            this.stepIndex = 0;
            if (this.animationTimer != null)
            {
                this.animationTimer.Interval = this.stepDuration;
                this.animationTimer.Start();
            }
        }

        /// <summary>
        /// Animates one run.
        /// </summary>
        /// <param name="run"></param>
        public void Animate(SimulationReport run)
        {
            this.Animate(new List<SimulationReport> { run });
        }

        private void PerformStep()
        {
            animationTimer.Stop();

            if (currentRun == null) return;
            // Past the last step, the highlights are cleared and the next run starts; after the
            // last run, Stop is called and runIndex is left equal to runs.Count.
            if (stepIndex >= this.currentRun.Steps.Count)
            {
                form.DiagramControl.DrawingModifications.Clear();
                form.Invoke(new Action(() => this.form.RefreshDiagram()));
                this.runIndex++;
                if (runIndex >= this.runs.Count)
                {
                    this.Stop();
                }
                else
                {
                    this.currentRun = this.runs[this.runIndex];
                    this.stepIndex = 0;
                    if (this.started)
                        animationTimer.Start();
                }
            }
            else
            {
                ISimulationStep currentStep = this.currentRun.Steps[stepIndex];
                // Null on the last step; only a parallel step uses it, to highlight the step that
                // follows it.
                ISimulationStep nextStep = (this.currentRun.Steps.Count > (this.stepIndex + 1)) ? this.currentRun.Steps[this.stepIndex + 1] : null;
                form.DiagramControl.DrawingModifications.Clear();
                this.HighlightExecutingStep(currentStep, nextStep, true);
                form.Invoke(new Action(() => this.form.RefreshDiagram()));
                if (this.started)
                    animationTimer.Start();


            }
        }

        /// <summary>
        /// Returns true only for a parallel step whose threads still have steps to show, which
        /// makes a parallel parent show the same nested step again. A plain step adds its element's
        /// style once and advances stepIndex only at top level; null or another step type does
        /// nothing.
        /// </summary>
        private bool HighlightExecutingStep(ISimulationStep step, ISimulationStep nextStep, bool isTopLevel)
        {
            SimulationStep modelStep = step as SimulationStep;
            if (modelStep != null)
            {
                if (!this.form.DiagramControl.DrawingModifications.ContainsKey(modelStep.Element))
                {
                    this.form.DiagramControl.DrawingModifications.Add(
                        modelStep.Element,
                        new DrawingModification() { ReplaceAll = true, ReplacementStyle = this.activeElementStyle });
                }
                if (isTopLevel)
                    this.stepIndex++;
                return false;
            }
            else
            {

                SimulationParallelStep parallelStep = step as SimulationParallelStep;
                if (parallelStep != null)
                {
                    bool parallelThreadNotComplete = false;
                    foreach (SimulationParallelThread thread in parallelStep.Threads)
                    {
                        // The stored value is the thread's next index: the first visit shows step
                        // 0 and stores 1, and each later visit shows the stored index and stores
                        // one more.
                        int threadStepIndex = 0;
                        if (!threadStepIndexes.ContainsKey(thread))
                        {
                            threadStepIndexes.Add(thread, 1);
                           
                        }
                        else
                        {
                            threadStepIndex = threadStepIndexes[thread];
                            threadStepIndexes[thread]++;
                        }

                        if (thread.Steps.Count > threadStepIndex)
                        {
                            ISimulationStep threadCurrentStep = thread.Steps[threadStepIndex];
                            ISimulationStep threadNextStep = (thread.Steps.Count > (threadStepIndex + 1)) ? thread.Steps[threadStepIndex + 1] : null;

                            if (this.HighlightExecutingStep(threadCurrentStep, threadNextStep, false))
                            {
                                parallelThreadNotComplete = true;
                                // Undoes this tick's advance so the unfinished nested parallel
                                // step is shown again next tick.
                                threadStepIndexes[thread]--;
                            }
                            // Example: thread A has 3 steps and thread B has 1. Tick 1 shows A[0]
                            // and B[0]; tick 2 shows A[1] and skips B; tick 3 shows A[2], and
                            // nothing is left, so the step takes as many ticks as its longest
                            // thread.
                            if (thread.Steps.Count > (threadStepIndex + 1))
                                parallelThreadNotComplete = true;
                        }
                    }
                    // The counters are removed so a later visit to the same threads starts again
                    // at step 0.
                    if (!parallelThreadNotComplete)
                    {
                        foreach (SimulationParallelThread thread in parallelStep.Threads)
                            threadStepIndexes.Remove(thread);
                        stepIndex++;
                    }
                    HighlightExecutingStep(nextStep, null, false);
                    return parallelThreadNotComplete;
                }
                else
                    return false;
                
            }
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            PerformStep();
        }

        /// <summary>
        /// Runs PerformStep once, taking the first run if none is current; it resets both indexes
        /// when past both ends.
        /// </summary>
        public void NextStep()
        {
            if (this.currentRun == null)
                this.currentRun = this.runs.FirstOrDefault();
            if (currentRun == null) return;
            if (stepIndex >= this.currentRun.Steps.Count)
            {
                if (runIndex >= this.runs.Count)
                {
                    this.stepIndex = 0;
                    this.runIndex = 0;
                }
            }
            this.PerformStep();
        }
    }
}
