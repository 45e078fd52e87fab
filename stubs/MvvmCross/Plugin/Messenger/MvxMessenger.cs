// Stand-in for MvvmCross.Plugin.Messenger: a publish/subscribe hub. Subscriptions live until their
// token is disposed or unsubscribed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public enum MvxReference
    {
        Weak,
        Strong
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action dispose;

        internal MvxSubscriptionToken(Action dispose)
        {
            this.dispose = dispose;
        }

        public void Dispose() => dispose();
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        /// <summary>Runs a delivery on the UI thread; the host sets it, otherwise deliveries run inline.</summary>
        public static Action<Action> MainThreadDispatcher { get; set; }

        private readonly List<(Type Type, Action<MvxMessage> Action, MvxSubscriptionToken Token)> subscriptions = new List<(Type, Action<MvxMessage>, MvxSubscriptionToken)>();

        /// <summary>
        /// The reference and tag arguments are ignored, so every subscription is held strongly.
        /// MvvmCross holds a Weak subscription only through a weak reference.
        /// </summary>
        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(message => deliveryAction((TMessage)message));

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(message =>
            {
                if (MainThreadDispatcher == null)
                {
                    deliveryAction((TMessage)message);
                }
                else
                {
                    MainThreadDispatcher(() => deliveryAction((TMessage)message));
                }
            });

        public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage => Remove(token);

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Action<MvxMessage>> receivers;
            lock (subscriptions)
            {
                // A subscriber to a base message type also receives derived messages here, while
                // MvvmCross delivers only to subscriptions of exactly typeof(TMessage).
                receivers = subscriptions.Where(s => s.Type.IsAssignableFrom(typeof(TMessage))).Select(s => s.Action).ToList();
            }
            foreach (var receiver in receivers)
            {
                receiver(message);
            }
        }

        private MvxSubscriptionToken Add<TMessage>(Action<MvxMessage> action)
        {
            MvxSubscriptionToken token = null;
            token = new MvxSubscriptionToken(() => Remove(token));
            lock (subscriptions)
            {
                subscriptions.Add((typeof(TMessage), action, token));
            }
            return token;
        }

        private void Remove(MvxSubscriptionToken token)
        {
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s => s.Token == token);
            }
        }
    }
}
