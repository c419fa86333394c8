// Stand-in for UnityEngine.Animator: no clips play; enabling it starts the entry state, if the host gave one, and SetTrigger and Play start the state of that name that the host gave the controller, and its animation events call functions by name on the object's components at their times.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : MonoBehaviour
    {
        [SerializeField]
        internal RuntimeAnimatorController controller;

        AnimationEvent[] playing;
        float stateTime;
        int nextEvent;

        public string lastPlayed { get; private set; }

        void OnEnable()
        {
            if (controller != null && controller.entryState != null)
            {
                Play(controller.entryState);
            }
        }

        public void SetTrigger(string name)
        {
            Play(name);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Play(stateName);
        }

        public void Play(string stateName)
        {
            lastPlayed = stateName;
            AnimationEvent[] events;
            if (controller != null && controller.states.TryGetValue(stateName, out events))
            {
                playing = events;
                stateTime = 0f;
                nextEvent = 0;
            }
        }

        void Update()
        {
            if (playing == null)
            {
                return;
            }
            stateTime += Time.deltaTime;
            while (playing != null && nextEvent < playing.Length && playing[nextEvent].time <= stateTime)
            {
                AnimationEvent animationEvent = playing[nextEvent++];
                EngineLoop.SendMessage(gameObject, animationEvent.functionName, null);
            }
        }
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly Dictionary<string, AnimationEvent[]> states = new Dictionary<string, AnimationEvent[]>();
        internal string entryState;
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }
    }
}
