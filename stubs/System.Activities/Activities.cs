// Stand-in for Windows Workflow Foundation (System.Activities), which Mono lacks and no registry
// serves: the members that a plug-in's activity uses, and WorkflowInvoker for the host's run.

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }
    }

    public abstract class Activity<TResult> : Activity
    {
        internal abstract TResult Run(CodeActivityContext context);
    }

    public abstract class CodeActivity<TResult> : Activity<TResult>
    {
        protected abstract TResult Execute(CodeActivityContext context);

        internal override TResult Run(CodeActivityContext context)
        {
            return Execute(context);
        }
    }

    public sealed class CodeActivityContext
    {
        internal CodeActivityContext()
        {
        }
    }

    public sealed class InArgument<T>
    {
        private readonly T _value;

        public InArgument(T value)
        {
            _value = value;
        }

        public static implicit operator InArgument<T>(T value)
        {
            return new InArgument<T>(value);
        }

        /// <summary>
        /// Get ignores the context and returns the value given at construction, unlike Workflow
        /// Foundation, which reads the argument from the running activity's environment.
        /// </summary>
        public T Get(CodeActivityContext context)
        {
            return _value;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    public static class WorkflowInvoker
    {
        public static TResult Invoke<TResult>(Activity<TResult> activity)
        {
            return activity.Run(new CodeActivityContext());
        }
    }
}
