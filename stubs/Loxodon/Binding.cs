// Stand-in for Loxodon.Framework.Binding: binding sets that tie view members to view-model paths.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Loxodon.Framework.Binding.Builder;

namespace Loxodon.Framework.Binding
{
    public static class BehaviourBindingExtension
    {
        /// <summary>
        /// A set for the view's bindings. The view keeps one binding context: its data context becomes
        /// dataContext, and the bindings that earlier sets built on this view follow it.
        /// </summary>
        public static BindingSet<TBehaviour, TSource> CreateBindingSet<TBehaviour, TSource>(this TBehaviour behaviour, TSource dataContext)
            where TBehaviour : class
        {
            var context = BindingContext.Of(behaviour);
            context.SetDataContext(dataContext);
            return new BindingSet<TBehaviour, TSource>(context);
        }
    }

    /// <summary>Declared by the game's start procedure and never used.</summary>
    public class BindingServiceBundle { }
}

namespace Loxodon.Framework.Binding.Builder
{
    /// <summary>Bindings declared with Bind(...).For(...).To(...), made live by Build.</summary>
    public class BindingSet<TTarget, TSource> where TTarget : class
    {
        readonly BindingContext mContext;
        readonly List<LiveBinding> mPending = new List<LiveBinding>();

        internal BindingSet(BindingContext context) { mContext = context; }

        /// <summary>Starts a binding whose target is the given object (a component, a GameObject, the view itself).</summary>
        public BindingBuilder<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget target) where TChildTarget : class
        {
            var binding = new LiveBinding(mContext, target);
            mPending.Add(binding);
            return new BindingBuilder<TChildTarget, TSource>(binding);
        }

        /// <summary>Pushes each source value to its target and keeps them tied from now on.</summary>
        public void Build()
        {
            mContext.Add(mPending);
            mPending.Clear();
        }
    }

    public class BindingBuilder<TTarget, TSource> where TTarget : class
    {
        readonly LiveBinding mBinding;
        internal BindingBuilder(LiveBinding binding) { mBinding = binding; }

        /// <summary>The target member: a property or field, a UnityEvent, or GameObject.activeSelf.</summary>
        public BindingBuilder<TTarget, TSource> For<TResult>(Expression<Func<TTarget, TResult>> memberExpression)
        {
            mBinding.SetTarget(memberExpression, null);
            return this;
        }

        /// <summary>The target member and the event that tells of its change; two-way unless told otherwise.</summary>
        public BindingBuilder<TTarget, TSource> For<TResult, TEvent>(Expression<Func<TTarget, TResult>> memberExpression, Expression<Func<TTarget, TEvent>> updateTrigger)
        {
            mBinding.SetTarget(memberExpression, updateTrigger);
            return this;
        }

        /// <summary>The target member by name.</summary>
        public BindingBuilder<TTarget, TSource> For(string targetName)
        {
            mBinding.SetTarget(targetName);
            return this;
        }

        /// <summary>The source: a path of fields and properties from the view model, or a delegate for an event target.</summary>
        public BindingBuilder<TTarget, TSource> To<TResult>(Expression<Func<TSource, TResult>> path)
        {
            mBinding.SetSource(path);
            return this;
        }

        /// <summary>A method or delegate field of the view model that the target event calls.</summary>
        public BindingBuilder<TTarget, TSource> To(Expression<Func<TSource, Action>> path)
        {
            mBinding.SetSource(path);
            return this;
        }

        /// <summary>A one-argument method of the view model that the target event calls.</summary>
        public BindingBuilder<TTarget, TSource> To<TParameter>(Expression<Func<TSource, Action<TParameter>>> path)
        {
            mBinding.SetSource(path);
            return this;
        }

        /// <summary>A bool method of the view model (a toggle's handler) named without a type argument.</summary>
        public BindingBuilder<TTarget, TSource> To(Expression<Func<TSource, Action<bool>>> path)
        {
            mBinding.SetSource(path);
            return this;
        }

        /// <summary>Values flow to the target, and back to the source when the update trigger fires.</summary>
        public BindingBuilder<TTarget, TSource> TwoWay()
        {
            mBinding.Mode = BindingMode.TwoWay;
            return this;
        }

        /// <summary>The target's value is written to the source when built (and when the update trigger fires).</summary>
        public BindingBuilder<TTarget, TSource> OneWayToSource()
        {
            mBinding.Mode = BindingMode.OneWayToSource;
            return this;
        }
    }
}
