/*
 * Plays the crocodile's animation clips by state: a caller passes an AnimationState, and the
 * mapping turns it into a clip name on the Animation component cached in OnEnable, so
 * PlayAnimation works only after the component has been enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrocodileAnimator : MonoBehaviour {
    public enum AnimationState
    {
        BITE_ATTACK,
        DIE,
        IDLE,
        SWIM,
        WALK
    }

    private Animation _Animation;
    private AnimationClip _AnimationClip;

    private Dictionary<AnimationState, string> AnimationState_AnimationClip_Mapping = new Dictionary<AnimationState, string>()
	{
        { AnimationState.BITE_ATTACK, "Bite_Attack"},
        { AnimationState.DIE, "Die"},
        { AnimationState.IDLE, "Idle"},
        { AnimationState.SWIM, "Swim"},
        { AnimationState.WALK, "Walk"}
	};

    public AnimationState CurrentAnimationState { get; set; }

    void OnEnable()
    {
        _Animation = GetComponent<Animation>();
    }

    public void PlayAnimation(AnimationState state, bool looping)
    {
        CurrentAnimationState = state;

        _AnimationClip = _Animation.GetClip(AnimationState_AnimationClip_Mapping[state]);
        // The wrap mode is set on the clip itself, so it stays in effect for later plays of that
        // clip until the next PlayAnimation call sets it again.
        _AnimationClip.wrapMode = looping ? WrapMode.Loop : WrapMode.Default;
        _Animation.Play(AnimationState_AnimationClip_Mapping[state]);
    }

    public void StopAnimation()
    {
        _Animation.Stop();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
