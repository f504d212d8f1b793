using System.Collections.Generic;
using UnityEngine;

// The host's part, which the engine would play: it loads a scene's objects with their fields set, delivers
// contacts between colliders and moves bodies by their velocity. The game's own classes do the rest.
public static class Host
{
    static readonly List<GameObject> loading = new List<GameObject>();
    static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    // A fresh start: no objects, nothing pressed or saved, online, ads ready.
    public static void Reset()
    {
        StandIn.Reset();
        loading.Clear();
        touching.Clear();
        PlayerPrefs.DeleteAll();
        Input.Reset();
        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
        Resources.Clear();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.openedURLs.Clear();
        Application.quitRequested = false;
        UnityEngine.Advertisements.Advertisement.ready = true;
        UnityEngine.Advertisements.Advertisement.nextResult = UnityEngine.Advertisements.ShowResult.Finished;
        UnityEngine.Advertisements.Advertisement.shown.Clear();
        Random.InitState(1);
    }

    // An object of the scene being loaded: it comes alive (Awake, OnEnable) at Load(), with its fields in place.
    // Under a prefab it becomes part of the prefab.
    public static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = null, int layer = 0)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        else
        {
            go.SetActive(false);
            loading.Add(go);
        }
        go.transform.position = position;
        go.layer = layer;
        if (tag != null) go.tag = tag;
        return go;
    }

    public static GameObject Prefab(string name, string tag = null)
    {
        GameObject prefab = StandIn.Prefab(name);
        if (tag != null) prefab.tag = tag;
        return prefab;
    }

    // Adds a component with its serialized fields given as name, value pairs.
    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) StandIn.SetField(component, (string)fields[i], fields[i + 1]);
        return component;
    }

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = true)
    {
        return Add<BoxCollider2D>(go, "size", new Vector2(width, height), "isTrigger", trigger);
    }

    public static void Load()
    {
        foreach (GameObject go in loading.ToArray()) go.SetActive(true);
        loading.Clear();
    }

    // A trigger contact, delivered to both sides as the engine does.
    public static void Enter(GameObject a, GameObject b) { Send(a, b, "OnTriggerEnter2D"); }
    public static void Exit(GameObject a, GameObject b) { Send(a, b, "OnTriggerExit2D"); }
    static void Send(GameObject a, GameObject b, string message)
    {
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    // A solid contact, delivered to both sides.
    public static void Collide(GameObject a, GameObject b)
    {
        a.SendMessage("OnCollisionEnter2D", new Collision2D(b.GetComponent<Collider2D>()));
        b.SendMessage("OnCollisionEnter2D", new Collision2D(a.GetComponent<Collider2D>()));
    }

    // Enter and exit for the triggers that the mover's box starts or stops overlapping.
    public static void Contacts(Collider2D mover, IEnumerable<Collider2D> triggers)
    {
        foreach (Collider2D trigger in triggers)
        {
            bool now = mover && trigger && trigger.enabled && trigger.gameObject.activeInHierarchy && Overlap(mover, trigger);
            if (now == touching.Contains((mover, trigger))) continue;
            if (now) touching.Add((mover, trigger)); else touching.Remove((mover, trigger));
            if (now) Enter(mover.gameObject, trigger.gameObject); else if (trigger) Exit(mover.gameObject, trigger.gameObject);
        }
    }

    static bool Overlap(Collider2D a, Collider2D b)
    {
        Vector2 pa = a.transform.position, pb = b.transform.position, sa = Size(a), sb = Size(b);
        return Mathf.Abs(pa.x - pb.x) * 2 < sa.x + sb.x && Mathf.Abs(pa.y - pb.y) * 2 < sa.y + sb.y;
    }

    static Vector2 Size(Collider2D c)
    {
        return c is BoxCollider2D box ? box.size : Vector2.zero;
    }

    // Moves a dynamic body by its velocity under gravity over flat ground whose top is at groundTop.
    public static void Move(Rigidbody2D body, float groundTop, float gravity = 30f)
    {
        if (!body || body.isKinematic) return;
        float dt = Time.deltaTime;
        Vector2 v = body.velocity;
        v.y -= gravity * body.gravityScale * dt;
        Vector3 p = body.transform.position + (Vector3)(v * dt);
        float half = Size(body.GetComponent<Collider2D>()).y / 2;
        if (p.y - half < groundTop)
        {
            p.y = groundTop + half;
            v.y = 0;
        }
        body.velocity = v;
        body.transform.position = p;
    }
}
