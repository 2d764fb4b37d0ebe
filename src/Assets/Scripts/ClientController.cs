using UnityEngine;

/// <summary>
/// A customer walks through states 0 to 3 and, on leaving, counts ocaleniNinja or zabiciNinja
/// depending on whether the taken item matches the order.
/// </summary>
public class ClientController : MonoBehaviour {
    public Vector3 queuePosition; //postion of client in line
    public Vector3 counterPosition; //position near counter
    public Vector3 outOfScenePosition; //position behind counter after material is taken
    public float speed;

    public CustomerOrder order; //a order
    public CustomerLadder ladder; //a point to take from

    public ForgeMaterial.TYPE takenObject; //taken Object from ladder

    //client state 0 - running towards queue; 1 - waiting in a queue; 2 - taken weapon
    //3 - leaving the scene
    int state = 0;

    //time the client is waiting in the queue;
    float orderTimeoutAccumulator = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (state == 0)
        {
            // Lerp by speed * deltaTime eases in and never quite arrives, hence the 0.1 threshold.
            // The thresholds test only x, so targets must lie toward +x.
            transform.position = Vector3.Lerp(transform.position, queuePosition, speed * Time.deltaTime);
            if (transform.position.x >= queuePosition.x - 0.1f)
            {
                state = 1;
            }
        }
        else if (state == 1)
        {
            orderTimeoutAccumulator += Time.deltaTime;
            // Slides from the queue to the counter over order.orderTime, 10 s by default. Reaching
            // the counter means the order timed out.
            transform.position = Vector3.Lerp(queuePosition, counterPosition, orderTimeoutAccumulator / order.orderTime);
            if (orderTimeoutAccumulator >= order.orderTime)
            {
                state = 3;
                // On timeout takenObject keeps its default NONE, the first enum member. It never
                // matches an order, so zabiciNinja is counted.
                GameController.Instance.clients.Remove(this);
            }
        }
        else if (state == 2)
        {
            transform.position = Vector3.Lerp(transform.position, counterPosition, speed * Time.deltaTime);
            if (transform.position.x >= counterPosition.x - 0.1)
            {
                state =3;
            }
        }
        else if (state == 3)
        {
            transform.position = Vector3.Lerp(transform.position, outOfScenePosition, speed * Time.deltaTime);
            if (transform.position.x >= outOfScenePosition.x - 0.1)
            {
                //jeśli item odebrany jest taki jaki był zamówiony 
                if(order.orderedWeapon.Equals(takenObject))
                {
                    GameController.Instance.ocaleniNinja++;
                    SoundController.playSound(SoundController.dobrzeWkladam);
                }
                else
                {
                    GameController.Instance.zabiciNinja++;
                    SoundController.playSound(SoundController.ginieNinja);
                }
                Destroy(this.gameObject);
            }
        }
	}

    /// <summary>
    /// Wciśnięcie spacji podczas oczekiwania na ladzie będzie wołało tę metodę
    /// </summary>
    public void goForIt()
    {
        // takeLastItem yields NONE for an empty ladder, which counts as a wrong item.
        takenObject = ladder.takeLastItem();
        state = 2;
    }
}
