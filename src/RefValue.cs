/*
 * Holds values set in the Inspector. SendAMessage forwards the message name to messageTarget and
 * does nothing when no target is set or nothing receives the message.
 */
using UnityEngine;

[System.Serializable]
public class RefValue : MonoBehaviour
{
    public string note;
    public Vector3 refValue = new Vector3(0, 0, 0);
    public string message;
    public GameObject messageTarget;

    public virtual void SendAMessage()
    {
        if (messageTarget)
            messageTarget.SendMessage(message,SendMessageOptions.DontRequireReceiver);
    }
}
