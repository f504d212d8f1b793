// Stand-in for the engine's remaining plain components (the engine host is not available here):
// particles, renderers, camera, image effect, outline, TextMeshPro and NavMesh types. They keep state and draw nothing.

namespace UnityEngine
{
    // Stand-in for the particle system: keeps emission settings and play state; emits nothing.
    public class ParticleSystem : Component
    {
        [SerializeField] bool m_EnableEmission = true;
        [SerializeField] float m_EmissionRate = 10f;
        bool playing;

        public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }
        public float emissionRate { get { return m_EmissionRate; } set { m_EmissionRate = value; } }
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    // Stand-in for a renderer: only its enabled flag.
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    // Stand-in for the line renderer: keeps its points; draws nothing.
    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    // Stand-in for a camera: only its enabled flag.
    public class Camera : Behaviour { }
}

namespace UnityEngine.AI
{
    // Stand-in so `using UnityEngine.AI;` compiles; no navigation.
    public class NavMeshAgent : Behaviour { }
}

namespace UnityStandardAssets.ImageEffects
{
    // Stand-in for the colour-correction image effect: a plain behaviour toggled by enabled.
    public class ColorCorrectionLookup : UnityEngine.MonoBehaviour { }
}

namespace TMPro
{
    // Stand-in so `using TMPro;` compiles: the text component, without members (src uses none).
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour { }
}

// Stand-in for the third-party outline effect (global namespace, as its users expect): a plain behaviour toggled by enabled.
public class Outline : UnityEngine.MonoBehaviour { }
