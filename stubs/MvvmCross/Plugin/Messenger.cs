// Stands in for the MvvmCross Messenger plugin (MvvmCross.Plugin.Messenger): publish/subscribe between view models and views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    /// <summary>
    /// A message; Sender is whoever published it.
    /// </summary>
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// Keeps a subscription alive (for weak subscriptions) and ends it when disposed.
    /// </summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _disposeMe;
        private readonly object[] _dependentObjects;

        public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
        {
            Id = id;
            _disposeMe = disposeMe;
            _dependentObjects = dependentObjects;
        }

        public Guid Id { get; }

        public void Dispose()
        {
            _disposeMe?.Invoke();
        }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    /// <summary>
    /// The messenger. A weak subscription lives as long as its token is referenced; a strong one
    /// until it is unsubscribed. Delivery is inline, on the UI thread, or on the thread pool, as
    /// subscribed.
    /// </summary>
    public class MvxMessengerHub : IMvxMessenger
    {
        private enum Delivery
        {
            Inline,
            MainThread,
            ThreadPool
        }

        private sealed class Subscription
        {
            public Guid Id;
            public string Tag;
            public Delivery Delivery;
            public Delegate Strong;
            public WeakReference<Delegate> Weak;

            public Delegate Action
            {
                get
                {
                    if (Strong != null)
                    {
                        return Strong;
                    }

                    return Weak.TryGetTarget(out var action) ? action : null;
                }
            }
        }

        private readonly object _lock = new object();
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        /// <summary>
        /// Every subscription here is delivered inline on the publishing thread, because Add is
        /// only ever called with Delivery.Inline. MvvmCross also offers SubscribeOnMainThread and
        /// SubscribeOnThreadPoolThread, which this interface lacks.
        /// </summary>
        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.Inline);

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
        {
            if (mvxSubscriptionId != null)
            {
                Remove(typeof(TMessage), mvxSubscriptionId.Id);
            }
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage => Publish(message, typeof(TMessage));

        /// <summary>
        /// Delivers to the subscribers of the message type and of its base message types.
        /// </summary>
        public void Publish(MvxMessage message, Type messageType)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // Walking up BaseType means a derived message also reaches the subscribers of each of
            // its MvxMessage base types. MvvmCross delivers only to subscribers of the exact
            // message type that was published.
            for (var type = messageType; type != null && typeof(MvxMessage).IsAssignableFrom(type); type = type.BaseType)
            {
                foreach (var subscription in Live(type))
                {
                    var action = subscription.Action;
                    if (action == null)
                    {
                        continue;
                    }

                    // DynamicInvoke wraps any exception a subscriber throws in a
                    // TargetInvocationException, so an inline subscriber's error reaches the
                    // publisher wrapped. MvvmCross calls the typed action directly, so the
                    // exception arrives unwrapped.
                    void Deliver() => action.DynamicInvoke(message);

                    switch (subscription.Delivery)
                    {
                        case Delivery.MainThread:
                            MvxMainThreadDispatcher.Instance.RequestMainThreadAction(Deliver);
                            break;
                        case Delivery.ThreadPool:
                            Task.Run(() =>
                            {
                                try
                                {
                                    Deliver();
                                }
                                catch (Exception e)
                                {
                                    MvxExceptionLog.Write(e);
                                }
                            });
                            break;
                        default:
                            Deliver();
                            break;
                    }
                }
            }
        }

        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, Delivery delivery)
        {
            if (deliveryAction == null)
            {
                throw new ArgumentNullException(nameof(deliveryAction));
            }

            var subscription = new Subscription
            {
                Id = Guid.NewGuid(),
                Tag = tag,
                Delivery = delivery,
                Strong = reference == MvxReference.Strong ? deliveryAction : null,
                Weak = reference == MvxReference.Weak ? new WeakReference<Delegate>(deliveryAction) : null
            };

            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var list))
                {
                    _subscriptions[typeof(TMessage)] = list = new Dictionary<Guid, Subscription>();
                }

                list[subscription.Id] = subscription;
            }

            // Adding or removing a subscription publishes no MvxSubscriberChangeMessage here,
            // unlike MvvmCross, which publishes one when the subscriptions for a message type
            // change.
            return new MvxSubscriptionToken(subscription.Id, () => Remove(typeof(TMessage), subscription.Id), deliveryAction);
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_lock)
            {
                if (_subscriptions.TryGetValue(messageType, out var list))
                {
                    list.Remove(id);
                }
            }
        }

        /// <summary>
        /// The subscriptions whose action is still alive; dead weak ones are dropped.
        /// </summary>
        private List<Subscription> Live(Type messageType)
        {
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(messageType, out var list))
                {
                    return new List<Subscription>();
                }

                foreach (var dead in list.Values.Where(s => s.Action == null).ToList())
                {
                    list.Remove(dead.Id);
                }

                return list.Values.ToList();
            }
        }
    }
}
