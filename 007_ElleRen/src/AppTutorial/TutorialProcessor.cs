/*
 * Walks the user through a fixed list of UI steps, showing each instruction in a floating
 * TutorialWindow beside the control it names. Controls are looked up through CurrentContext, which
 * callers must set, first by the step's parent name and then by its target name. Clicking the
 * found target unhooks the handler, advances the step index and shows the next step. If the parent
 * cannot be found yet, a one-second timer fires once and retries. After the last step the window
 * closes.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.AppTutorial
{
    /// <summary>
    /// Disposing stops and releases the retry timer but not the tutorial window.
    /// </summary>
    public  class TutorialProcessor : IDisposable
    {
        private List<TutorialStep> steps;
        private TutorialWindow tutorialWindow;
        private ITutorialTargetContext currentContext;
        public ITutorialTargetContext CurrentContext { get => currentContext; set => currentContext = value; }

        private ITutorialTarget currentControl;
        public ITutorialTarget CurrentControl { get => this.currentControl; set => this.currentControl = value; }

        /// <summary>
        /// Index into steps of the step being shown; reaching steps.Count ends the tutorial.
        /// </summary>
        private int currentStepIndex = 0;
        /// <summary>
        /// Drives the one-second retry used while a step's parent context is not yet available.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        public TutorialProcessor()
        {
            timer.Interval = 1000;
            timer.Tick += Timer_Tick;
        }
        public void Start()
        { 
            InitializeTutorial();
           
        }
        private void InitializeTutorial()
        {
            // Each entry names the parent context, then the target within it, then the text shown.
            this.steps = new List<TutorialStep>
            {
                new TutorialStep("StartPage", "NewProjectButton", "Click on the new project button to start."),
                new TutorialStep("ProjectPropertiesPage", "DiagramMenu", "Click on flowchart item."),
                new TutorialStep("MainForm", "Toolbox", "Select Start/End symbol in the toolbox.")
            };
          
            tutorialWindow = new TutorialWindow();
            tutorialWindow.Show();
            ShowCurrentStep();
        }
        private void ShowCurrentStep()
        {
            if (currentStepIndex < steps.Count)
            {
                var step = steps[currentStepIndex];
               // A null context and an unknown parent name both lead to a retry.
               var parentTarget = currentContext?.GetTutorialTargetContext(step.ParentControl);
                if(parentTarget!=null)
                {
                    
                    currentControl = parentTarget.GetTutorialTarget(step.TargetControl); 
                    if (currentControl != null)
                    {
                        // The handler is removed again in HandleStepCompleted, so a target is
                        // subscribed only while its step is current.
                        currentControl.Click += HandleStepCompleted;
                    }
                    // Show tutorial window near the target control
                    tutorialWindow.SetInstruction(step.Instruction);
                    if (currentControl != null)
                    {
                        tutorialWindow.PositionNearControl(currentControl);
                    }
                }
                else
                {
                    TryAgainLater();
                }
            }
            else
            {
                // Tutorial is complete
                tutorialWindow.Close();
            }
        }
        private void TryAgainLater()
        {
           
            // Timer_Tick stops the timer before retrying, so each call gives exactly one retry
            // after about a second.
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            ShowCurrentStep();
        }

        private void HandleStepCompleted(object sender, EventArgs e)
        {
            // Remove event handler and move to the next step
            currentControl.Click -= HandleStepCompleted;
            currentStepIndex++;
            ShowCurrentStep();
        }
    

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
