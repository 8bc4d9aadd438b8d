/*
 * Emits 10 particles where a touch starts on any object whose name contains "Fish". It subscribes
 * in OnEnable and unsubscribes on disable and destroy.
 */
using UnityEngine;

public class BubbleAquarium : MonoBehaviour {

	void OnEnable ()
	{
		EasyTouch.On_TouchStart += On_TouchStart;
	}

	void On_TouchStart (Gesture gesture)
	{
		if (gesture.pickObject != null)
		{
			if (gesture.pickObject.name.Contains("Fish"))
			{
                transform.position = gesture.GetTouchToWordlPoint(10f);
                GetComponent<ParticleSystem>().Emit(10);
			}
		}
	}

	void OnDisable ()
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	void OnDestroy () 
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
}
