// Stand-in for ootii's Message Dispatcher: listeners by message name; a message with no delay is delivered at once, a delayed one from the frame loop; one that no listener takes is logged as unhandled.
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Messages
{
    public delegate void MessageHandler(IMessage message);

    public interface IMessage
    {
        object Data { get; }
    }

    public static class MessageDispatcher
    {
        static readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();
        static readonly List<Message> delayed = new List<Message>();

        static MessageDispatcher()
        {
            EngineLoop.Frame += SendDelayed;
            EngineLoop.Resetting += () =>
            {
                listeners.Clear();
                delayed.Clear();
            };
        }

        public static void AddListener(string messageType, MessageHandler handler, bool immediate = false)
        {
            List<MessageHandler> handlers;
            if (!listeners.TryGetValue(messageType, out handlers))
            {
                handlers = new List<MessageHandler>();
                listeners[messageType] = handlers;
            }
            handlers.Add(handler);
        }

        public static void RemoveListener(string messageType, MessageHandler handler, bool immediate = false)
        {
            List<MessageHandler> handlers;
            if (listeners.TryGetValue(messageType, out handlers))
            {
                handlers.Remove(handler);
            }
        }

        public static void SendMessage(string messageType)
        {
            SendMessage(null, messageType, null, 0f);
        }

        /// <summary>
        /// The sender argument is dropped in this stub, unlike ootii's dispatcher, whose messages
        /// carry their sender.
        /// </summary>
        public static void SendMessage(object sender, string messageType, object data, float delay)
        {
            Message message = new Message(messageType, data, Time.realtimeSinceStartup + delay);
            if (delay > 0f)
            {
                delayed.Add(message);
            }
            else
            {
                Send(message);
            }
        }

        static void SendDelayed()
        {
            foreach (Message message in delayed.ToArray())
            {
                if (Time.realtimeSinceStartup >= message.time)
                {
                    delayed.Remove(message);
                    Send(message);
                }
            }
        }

        static void Send(Message message)
        {
            List<MessageHandler> handlers;
            if (listeners.TryGetValue(message.type, out handlers) && handlers.Count > 0)
            {
                foreach (MessageHandler handler in handlers.ToArray())
                {
                    handler(message);
                }
            }
            else
            {
                Debug.LogWarning("MessageDispatcher: Unhandled Message of type " + message.type);
            }
        }

        sealed class Message : IMessage
        {
            internal readonly string type;
            internal readonly float time;

            internal Message(string type, object data, float time)
            {
                this.type = type;
                this.time = time;
                Data = data;
            }

            public object Data { get; private set; }
        }
    }
}
