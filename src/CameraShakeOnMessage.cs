/*
 * Shakes the main camera when triggered is set to true, for example from the Inspector or other
 * code. Each frame it puts the camera's x and y at a random offset of up to ShakeIntensity from
 * _cameraBasePos, leaving z alone. After ShakeDuration it puts them back at the base. Only Reset
 * captures the base; until then it is the origin.
 */
using System;
using UnityEngine;


[System.Serializable]
public class CameraShakeOnMessage:MonoBehaviour
{
	public float shakeCue;
	public float ShakeDuration;
	public float ShakeIntensity;
	public bool triggered;
	private float timer;
	private Vector3 _cameraBasePos;
	private bool _isShaking;
	private float _shakeDuration;
	private float _shakeIntensityCurrent;
	public CameraShakeOnMessage () {
		_cameraBasePos=Vector3.zero;
	}
	public virtual void Update () {
		if(triggered==true)
		{
			triggered=false;
			_shakeDuration=0;
			_isShaking=true;
			_shakeIntensityCurrent=ShakeIntensity;
		}
		if(_isShaking)
		{
			_shakeDuration=((_shakeDuration)+(Time.deltaTime));
			float x=((_cameraBasePos.x)+(((1-(UnityEngine.Random.value*2)))*(_shakeIntensityCurrent)));
			Vector3 _position=UnityEngine.Camera.main.transform.position;
			_position.x=x;
			UnityEngine.Camera.main.transform.position=_position;
			float y=((_cameraBasePos.y)+(((1-(UnityEngine.Random.value*2)))*(_shakeIntensityCurrent)));
			Vector3 _position_0=UnityEngine.Camera.main.transform.position;
			_position_0.y=y;
			UnityEngine.Camera.main.transform.position=_position_0;
			// In the second half of the shake the intensity shrinks by 5% per frame, so the decay
			// depends on frame rate. At 60 fps with ShakeDuration 1 and intensity 0.5, it falls to
			// about 0.11 by the end.
			if(!(_shakeDuration<=((ShakeDuration)*(0.5f))))
			{
				_shakeIntensityCurrent=((_shakeIntensityCurrent)*(0.95f));
				if(!(_shakeIntensityCurrent>=0.000001f))
					_shakeIntensityCurrent=0;
				
			}
			if(!(_shakeDuration<ShakeDuration))
			{
				_isShaking=false;
				_shakeDuration=0;
				float x_0=_cameraBasePos.x;
				Vector3 _position_1=UnityEngine.Camera.main.transform.position;
				_position_1.x=x_0;
				UnityEngine.Camera.main.transform.position=_position_1;
				float y_0=_cameraBasePos.y;
				Vector3 _position_2=UnityEngine.Camera.main.transform.position;
				_position_2.y=y_0;
				UnityEngine.Camera.main.transform.position=_position_2;
			}
		}
	}
	public virtual void Reset () {
		_cameraBasePos=UnityEngine.Camera.main.transform.position;
		_isShaking=false;
		_shakeDuration=0;
		triggered=false;
	}
}
