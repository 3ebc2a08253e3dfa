/*
 * Counts player hits on this house. A collision with a Player-tagged object counts only while
 * GameManager.PlayerAttack is set, and it clears that flag, so each attack press counts at most
 * once. The third counted hit sets HouseHealth, resets the count and explodes the object through
 * ExploderSingleton.
 */
using Exploder.Utils;
using UnityEngine;

public class ExplodeHouses : MonoBehaviour
{
    int count = 0;
    public static float HouseHealth;
    public GameObject Player;
    public PlayerController playerGamer;

    // Start is called before the first frame update
    void Start()
    {
        // The Player-tagged object is looked up 1.2 seconds after Start, so Player and playerGamer
        // are null until then.
        Invoke("HouseActivation", 1.2f);

    }
    void HouseActivation()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        playerGamer = Player.GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.transform.CompareTag("Player"))
        {
            if (GameManager.PlayerAttack)
            {
                count = count + 1;
                Debug.Log("Count Value " + count);
                GameManager.PlayerAttack = false;
                if (count == 3)
                {

                    HouseHealth = 0.06f;
                    count = 0;
                    ExploderSingleton.Instance.ExplodeObject(gameObject);
                    Debug.Log("Count Value after Explosion " + count);
                    GameManager.PlayerAttack = false;
                }
            }
        }
    }
}
