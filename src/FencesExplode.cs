using UnityEngine;

using Exploder.Utils;

public class FencesExplode : MonoBehaviour
{
    public static float FenceHealth;
    public GameObject GameManagerObject;
    public GameManager gameManager;

    void Start()
    {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gameManager = GameManagerObject.GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.transform.CompareTag("Player") && !IsInvoking("FenceExplode"))
        {
            // Explosion and damage happen one second after the first contact; further contacts in
            // that time schedule nothing more.
            Invoke("FenceExplode", 1f);
        }
    }
    void FenceExplode()
    {
        // Each fence adds 0.01 to the damage bar, so 100 fences fill it.
        FenceHealth = 0.01f;
        gameManager.DamageDone(FenceHealth);
        ExploderSingleton.Instance.ExplodeObject(gameObject);
    }
}
