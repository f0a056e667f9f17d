// A small working replacement for the camera-shake package: it shakes the transform it sits on
// for fadeIn + fadeOut seconds of game time, then puts it back where it rested.
using UnityEngine;

namespace EZCameraShake;

public class CameraShaker : MonoBehaviour
{
    public static CameraShaker Instance;
    Vector3 rest;
    float magnitude, end;

    void Awake()
    {
        Instance = this;
    }

    public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
    {
        if (end == 0) rest = transform.position;
        this.magnitude = magnitude;
        end = Time.time + fadeInTime + fadeOutTime;
    }

    void Update()
    {
        if (end == 0) return;
        if (Time.time < end)
            transform.position = rest + new Vector3(Offset(), Offset(), 0);
        else
        {
            transform.position = rest;
            end = 0;
        }
    }

    float Offset() => Random.Range(-100, 101) / 100f * magnitude;
}
