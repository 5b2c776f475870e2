/*
 * Destroys objects tagged Metaball_liquid that collide with this one, then fires SignalWaterFail
 * on the injected SignalBus.
 */
using UnityEngine;
using Zenject;

public class WaterFail : MonoBehaviour
{
	[Inject]
    private SignalBus signalBus;

    private void OnCollisionEnter2D(Collision2D collision)
	{
        if (collision.gameObject.CompareTag("Metaball_liquid"))
		{
			Destroy(collision.gameObject);
            signalBus.Fire<SignalWaterFail>();
        }
	}
}
