// A plain stand-in for Windows Workflow Foundation 3 (System.Workflow.*), which .NET 10 doesn't
// ship and no package serves. It holds only the members that this program calls, written from
// those callers, and runs a workflow's activities in order on a thread-pool thread.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading;
using System.Workflow.ComponentModel;

// Named by Workflow1.cs in using directives only.
namespace System.Workflow.ComponentModel.Compiler { }
namespace System.Workflow.ComponentModel.Serialization { }

namespace System.Workflow.ComponentModel
{
    public enum ActivityExecutionStatus { Executing, Closed }

    /// <summary>
    /// Carries nothing in this stub, while the framework's context is what an activity uses to
    /// schedule child activities and reach runtime services.
    /// </summary>
    public sealed class ActivityExecutionContext { }

    public sealed class DependencyProperty
    {
        private DependencyProperty(Type propertyType)
        {
            // An unset property reads as its type's default: 0 for Int32, null for a reference type.
            this.DefaultValue = propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
        }

        internal object DefaultValue { get; private set; }

        /// <summary>
        /// Ignores name and ownerType and records neither. The framework's DependencyProperty keeps
        /// both and exposes them as Name and OwnerType.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty(propertyType);
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dependencyProperty)
        {
            object value;
            if (!this.values.TryGetValue(dependencyProperty, out value))
            {
                return dependencyProperty.DefaultValue;
            }
            ActivityBind bind = value as ActivityBind;
            return bind == null ? value : bind.GetRuntimeValue(this as Activity);
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            this.values[dependencyProperty] = value;
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            this.values[dependencyProperty] = bind;
        }
    }

    public sealed class ActivityBind
    {
        public string Name { get; set; }

        public string Path { get; set; }

        internal object GetRuntimeValue(Activity activity)
        {
            Activity owner = activity;
            while (owner != null && owner.Name != this.Name)
            {
                owner = owner.Parent;
            }
            // Read through the CLR property: the owner's static DependencyProperty fields may not
            // be initialised yet when the step runs.
            PropertyInfo property = owner == null ? null : owner.GetType().GetProperty(this.Path);
            if (property == null)
            {
                throw new InvalidOperationException("The activity bind '" + this.Name + "." + this.Path + "' does not resolve to a property.");
            }
            return property.GetValue(owner, null);
        }
    }

    public class Activity : DependencyObject
    {
        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        protected virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }

        // Lets the runtime and a parent run an activity, since Execute is protected.
        internal ActivityExecutionStatus Run(ActivityExecutionContext executionContext)
        {
            return this.Execute(executionContext);
        }
    }

    public class CompositeActivity : Activity
    {
        private readonly ActivityCollection activities;

        public CompositeActivity()
        {
            this.activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities
        {
            get { return this.activities; }
        }

        protected internal bool CanModifyActivities { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            foreach (Activity child in this.activities)
            {
                child.Run(executionContext);
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class ActivityCollection : Collection<Activity>
    {
        private readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Activity item)
        {
            if (!this.owner.CanModifyActivities)
            {
                throw new InvalidOperationException("Activities can't be added while CanModifyActivities is false.");
            }
            item.Parent = this.owner;
            base.InsertItem(index, item);
        }
    }
}

namespace System.Workflow.Activities
{
    public class SequentialWorkflowActivity : CompositeActivity { }
}

namespace System.Workflow.Runtime
{
    public class WorkflowCompletedEventArgs : EventArgs { }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public sealed class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;
        private readonly Activity workflow;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
        {
            this.runtime = runtime;
            this.workflow = workflow;
        }

        // Returns at once; the host learns of the end through the runtime's events.
        public void Start()
        {
            ThreadPool.QueueUserWorkItem(delegate { this.runtime.Run(this.workflow); });
        }
    }

    public class WorkflowRuntime : IDisposable
    {
        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;

        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            return this.CreateWorkflow(workflowType, new Dictionary<string, object>());
        }

        // Each named argument sets the workflow's public property of that name before the run.
        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            Activity workflow = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues)
            {
                workflowType.GetProperty(argument.Key).SetValue(workflow, argument.Value, null);
            }
            return new WorkflowInstance(this, workflow);
        }

        internal void Run(Activity workflow)
        {
            try
            {
                workflow.Run(new ActivityExecutionContext());
            }
            catch (Exception exception)
            {
                if (this.WorkflowTerminated != null)
                {
                    this.WorkflowTerminated(this, new WorkflowTerminatedEventArgs(exception));
                }
                return;
            }
            if (this.WorkflowCompleted != null)
            {
                this.WorkflowCompleted(this, new WorkflowCompletedEventArgs());
            }
        }

        // Holds no threads or services of its own to stop.
        public void Dispose() { }
    }
}
