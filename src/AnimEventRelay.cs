using System;
using UnityEngine;


/// <summary>
/// Forwards an animation event's string parameter to target as a message name; float and int
/// parameters are read but not sent.
/// </summary>
[System.Serializable]
public class AnimEventRelay:MonoBehaviour
{
	public GameObject target;
	public virtual void MyAnimationEventHandler (  AnimationEvent animationEvent)  {
		string stringParam=animationEvent.stringParameter;
		float floatParam=animationEvent.floatParameter;
		int intParam=animationEvent.intParameter;
		if(target)
			target.SendMessage(stringParam,SendMessageOptions.DontRequireReceiver);
		
	}
}
