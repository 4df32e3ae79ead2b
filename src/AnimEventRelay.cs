using System;
using UnityEngine;


/// <summary>
/// Forwards an animation event's string parameter to target as a message name.
/// </summary>
[System.Serializable]
public class AnimEventRelay:MonoBehaviour
{
	public GameObject target;
	public virtual void MyAnimationEventHandler (  AnimationEvent animationEvent)  {
		string stringParam=animationEvent.stringParameter;
		if(target)
			target.SendMessage(stringParam,SendMessageOptions.DontRequireReceiver);
		
	}
}
