/*
 * Tracks a particle hierarchy and calls onPlayComplete once its estimated play time has passed.
 * Start may stop the emitters, then estimates the time and schedules the callback with Invoke.
 * Play and Stop act on every ParticleSystem below this object, looked up again on each call.
 */
using UnityEngine;

public class UIParticleMonitor : MonoBehaviour
{
    public float duration = 0;
    public bool autoPlay;
    public System.Action onPlayComplete;
    void Start()
    {
        if (!autoPlay)
        {
            Stop();
        }
        // Completion is scheduled even when autoPlay is false, counting from Start.
        duration = GetParticleDuration();
        if (duration < 0)
        { 
            // -1 marks a looping emitter, which never completes, so no callback is scheduled.
            return;
        }
        Invoke("OnPlayComplete", duration);
    }

    private float GetParticleDuration()
    {
        float maxDuration = 0f;
        ParticleSystem[] emitters = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0, imax = emitters.Length; i < imax; ++i)
        {
            ParticleSystem emitter = emitters[i];

            if (emitter.emission.enabled)
            {
                // One looping enabled emitter makes the whole effect count as endless.
                if (emitter.main.loop)
                {
                    return -1;
                }
                float time = 0f;
                // With a zero rate only the lifetime counts: delay 0.5 and lifetime 1.5 give 2.0.
                // With a positive rate the last particle, emitted at the end of the duration, lives
                // its lifetime: delay 0.5, duration 2 and lifetime 1.5 give 4.0.
                if (emitter.emission.rateOverTime.constantMax <= 0f)
                {
                    time = emitter.main.startDelay.constantMax + emitter.main.startLifetime.constantMax;
                }
                else
                {
                    time = emitter.main.startDelay.constantMax + emitter.main.duration + emitter.main.startLifetime.constantMax;
                }
                if (time > maxDuration)
                {
                    maxDuration = time;
                }
            }
        }
        // No enabled emitters gives 0, so the callback fires almost at once.
        return maxDuration;
    }
    public void Play()
    {
        ParticleSystem[] emitters = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0, imax = emitters.Length; i < imax; ++i)
        {
            emitters[i].Play();
        }
    }

    public void Stop()
    {
        ParticleSystem[] emitters = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0, imax = emitters.Length; i < imax; ++i)
        {
            emitters[i].Stop();
        }
    }

    void OnPlayComplete()
    {
        if (onPlayComplete != null)
        {
            onPlayComplete();
        }
    } 
}
