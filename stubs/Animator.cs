// Stand-in for the engine's animation components (the engine host is not available here): the Animator keeps its
// parameters, layer weights and the current state of each layer and answers from them; it plays nothing. A state's
// tag is its name and its length 1 s unless the host sets others. State machine behaviours are called by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        string name, tag;
        float len;

        internal AnimatorStateInfo(string name, string tag, float length) { this.name = name; this.tag = tag; len = length; }

        public bool IsName(string name) => this.name != null && this.name == name;
        public bool IsTag(string tag) => this.tag != null && this.tag == tag;
        public float length => len;
    }

    public class Animator : Behaviour
    {
        // One small serializable entry type keeps everything in lists, which Instantiate deep-copies.
        [Serializable]
        class Entry { public string key; public float value; public string text; }

        [SerializeField] List<Entry> bools = new List<Entry>();
        [SerializeField] List<Entry> floats = new List<Entry>();
        [SerializeField] List<Entry> triggers = new List<Entry>();
        [SerializeField] List<Entry> weights = new List<Entry>();   // key: layer index
        [SerializeField] List<Entry> states = new List<Entry>();    // key: layer index, text: state
        [SerializeField] List<Entry> tags = new List<Entry>();      // key: state, text: tag (set by the host)
        [SerializeField] List<Entry> lengths = new List<Entry>();   // key: state, value: seconds (set by the host)

        static Entry Get(List<Entry> list, string key, bool create)
        {
            foreach (Entry e in list) if (e.key == key) return e;
            if (!create) return null;
            Entry n = new Entry { key = key };
            list.Add(n);
            return n;
        }

        public void SetBool(string name, bool value) { Get(bools, name, true).value = value ? 1 : 0; }
        public bool GetBool(string name) { Entry e = Get(bools, name, false); return e != null && e.value != 0; }
        public void SetFloat(string name, float value) { Get(floats, name, true).value = value; }
        public float GetFloat(string name) { Entry e = Get(floats, name, false); return e != null ? e.value : 0; }
        public void SetTrigger(string name) { Get(triggers, name, true).value = 1; }
        public void ResetTrigger(string name) { Get(triggers, name, true).value = 0; }
        // Host side: whether the trigger is set.
        public bool GetTrigger(string name) { Entry e = Get(triggers, name, false); return e != null && e.value != 0; }

        public void SetLayerWeight(int layerIndex, float weight) { Get(weights, layerIndex.ToString(), true).value = weight; }

        public void Play(string stateName) { Play(stateName, 0); }
        public void Play(string stateName, int layer) { Get(states, layer.ToString(), true).text = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Entry s = Get(states, layerIndex.ToString(), false);
            string name = s?.text;
            if (name == null) return new AnimatorStateInfo(null, null, 0);
            Entry t = Get(tags, name, false), l = Get(lengths, name, false);
            return new AnimatorStateInfo(name, t != null ? t.text : name, l != null ? l.value : 1f);
        }

        // Host side: what the controller asset would say about a state.
        public void SetStateTag(string state, string tag) { Get(tags, state, true).text = tag; }
        public void SetStateLength(string state, float seconds) { Get(lengths, state, true).value = seconds; }

        public void Rebind() { bools.Clear(); floats.Clear(); triggers.Clear(); states.Clear(); }
    }

    // The engine derives it from ScriptableObject; the host creates it with new and calls it when a state is entered.
    public class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    [Serializable]
    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        [Serializable]
        class Clip { public string name; public AnimationState state; }

        [SerializeField] List<Clip> clips = new List<Clip>();

        public AnimationState this[string name]
        {
            get
            {
                foreach (Clip c in clips) if (c.name == name) return c.state;
                Clip n = new Clip { name = name, state = new AnimationState() };
                clips.Add(n);
                return n.state;
            }
        }
    }
}
