/*
 * Spawns customer clients in waves. After firstDelay it creates a client every delay seconds and
 * gives each one the next order from the list, its path points and the counter ladder. Each client
 * gets an icon prefab named after its ordered weapon and is registered in
 * GameController.Instance.clients. When a wave runs out, a new wave of ten orders from
 * predefinedOrders2 starts, and this repeats each time that wave empties.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClientSpawner : MonoBehaviour {
    public float firstDelay;
    public Transform spawnPoint;
    public Transform destination;
    public Transform counter;
    public Transform queueStart;
    public GameObject client;
    public CustomerLadder ladder; //odkladowisko na które klienci odkladaja narzedzie

    public List<CustomerOrder> orders;

    int clientsLeft = 0; //ile klientow jeszcze trzeba zespawnowac
    float delay = 0;
    float spawnTime = 0; //akumulator czasu oczekiwania na naspawnowanie kolejnego klienta
    float firstDelayAccumulator = 0; //akumulator przed pierwszym klientem
    public int current = 0;

    // Use this for initialization
    void Start () {
        // startWave just below sets this back to 0, so the first wave still waits the full
        // firstDelay.
        firstDelayAccumulator = 1000;
        orders = Constants.predefinedOrders1;
        startWave(3, 7);
	}

    // Update is called once per frame
    void Update() {
        if (firstDelayAccumulator < firstDelay)
        {
            firstDelayAccumulator += Time.deltaTime;
        }
        else
        {
            if (clientsLeft > 0)
            {
                //jeszcze nie pora na spawnowanie nowego klienta,aktualizuj czas
                if (delay > spawnTime)
                {
                    spawnTime += Time.deltaTime;
                }
                //czas na nowego klienta
                else
                {
                    spawnTime = 0;
                    spawnClient();
                }
            }
            else
            {
                // Runs whenever clientsLeft reaches 0, so this wave restarts with current back at
                // 0.
                orders = Constants.predefinedOrders2;
                startWave(10, 7);
            }
        }
	}

    /// <summary>
    /// Zespawnowanie klienta i ustawienie jego atrybutow
    /// </summary>
    private void spawnClient()
    {
        // Once current passes the end of the order list, nothing spawns and clientsLeft stays the
        // same.
        if (current < orders.Count)
        {
            clientsLeft--;
            GameObject clientObject = Instantiate(client, spawnPoint.position, spawnPoint.rotation) as GameObject;
            ClientController clientController = clientObject.GetComponent<ClientController>();
            clientController.order = orders[current];
            clientController.queuePosition = queueStart.position;
            clientController.outOfScenePosition = destination.position;
            clientController.counterPosition = counter.position;
            clientController.ladder = ladder;

            addCloudToClient(clientController);

            current++;
            GameController.Instance.clients.Add(clientController);
            SoundController.playSound(SoundController.tuptaNinja);
        }
    }

    private void addCloudToClient(ClientController client) {
        string prefabName = client.order.orderedWeapon.ToString();
        UnityEngine.Debug.Log(prefabName);

        GameObject prefab = (GameObject)Resources.Load(prefabName, typeof(GameObject));
        // The icon is parented to the client so it moves along with it.
        GameObject item = Instantiate(prefab, client.gameObject.transform.position + new Vector3(0, 0.2f, -0.5f),
                        Quaternion.identity) as GameObject;
        item.transform.parent = client.gameObject.transform;
    }

    /// <summary>
    /// Resets every counter of the spawner, including the first-delay wait and the index into the
    /// order list.
    /// </summary>
    public void startWave(int clientsNumber, float delay)
    {
        firstDelayAccumulator = 0;
        clientsLeft = clientsNumber;
        this.delay = delay;
        spawnTime = 0;
        current = 0;
    }
}
