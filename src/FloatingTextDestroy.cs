using UnityEngine;

public class FloatingTextDestroy : MonoBehaviour
{
    public float Timetodestroy = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Re-queued every frame; the earliest scheduled Destroy, Timetodestroy after the first
        // frame, removes it.
        Destroy(gameObject, Timetodestroy);
    }
}
