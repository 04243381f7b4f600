// A plain stand-in for Unity's engine: what stands for drawing (line, animation, UI text) only
// holds what the scripts set, for the example to show.
using System;

namespace UnityEngine
{
    public class LineRenderer : Component
    {
        public float startWidth, endWidth;
        Vector3[] positions = new Vector3[0];
        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }
        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Animation : Behaviour
    {
        public string playing { get; private set; }
        public void Play(string animation)
        {
            playing = animation;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
