/*
 * Plays one named clip of the required Animation on a loop even while the game is paused, by
 * driving its normalized time from real time instead of scaled time. Update measures the real time
 * between frames with Time.realtimeSinceStartup, which Time.timeScale does not affect, and
 * AnimationUpdate adds it to an accumulator that sets the clip's position. Awake sets up the clip
 * and starts playback, and OnEnable resets the clock.
 */
using UnityEngine;

/// <summary>
/// 动画在gamePause的时候依然可以播放.
/// </summary>
[RequireComponent(typeof(Animation))]
public class AnimControlOnPause : MonoBehaviour
{
    private float _timeAtLastFrame;
    private float _timeAtCurrentFrame;
    private float deltaTime;
    private AnimationState _currState;
    private bool isPlaying;

    float _startTime;
    float _accumTime;

    void OnEnable()
    {
        // Restarting the clock here keeps the first delta after re-enabling from including the
        // time the component was disabled.
        _timeAtLastFrame = Time.realtimeSinceStartup;
        _timeAtCurrentFrame = 0.0f;
        deltaTime = 0.0f;
        _accumTime = 0.0f;
    }

    void Update()
    {
        _timeAtCurrentFrame = Time.realtimeSinceStartup;
        deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
        _timeAtLastFrame = _timeAtCurrentFrame;
        if (isPlaying)
        {
            AnimationUpdate();
        }
    }

    void AnimationUpdate()
    {
        _accumTime += deltaTime;
        // Position is set before wrapping, so it can briefly pass 1: with length 2 and _accumTime
        // 2.1 this gives 1.05, and then _accumTime becomes 0.1.
        _currState.normalizedTime = _accumTime / _currState.length;

        if (_accumTime >= _currState.length)
        {
            _accumTime = _accumTime - _currState.length;
        }
    }

    void Awake()
    {
        _accumTime = 0.0f;
        _currState = animation["UI_xinshouzhiyin"];
        _currState.weight = 1.0f;
        _currState.blendMode = AnimationBlendMode.Blend;
        _currState.wrapMode = WrapMode.Loop;
        _currState.normalizedTime = 0.0f;
        // Weight 1, loop wrap and enabled make the state visible while its time is set by hand in
        // AnimationUpdate.
        _currState.enabled = true;
        isPlaying = true;
    }

    internal void OnAnimationCompleted()
    {

    }
}
