using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Each hit removes 25 health, and the tree breaks only when health lands exactly on 0. From 100
/// that is the fourth hit: 100, 75, 50, 25, 0.
/// </summary>
public class TreeScript : MonoBehaviour {


    public GameManager gameManager;
    public int health = 100;
    bool broken = false;

    public GameObject brokenTreeObject;
    public AudioClip treeCutSound;

    public GameObject woodPoppup;
    public Text woodText;

    void Start()
    {
        
    }

    void Update()
    {
       
    }

    public void DamageTree()
    {
        

        //Reduces the health of the tree.
        if (!broken)
        {
            if (health > 0)
            {
                health -= 25;

                //If the health is equal to 0, break the tree.
                if (health == 0)
                {
                    broken = true;
                    OnDeath();
                }
            }
        }
    }



    //When the tree object gets killed, leave behind its broken tree object.
    public void OnDeath()
    {
        if (treeCutSound)
        {
            GetComponent<AudioSource>().PlayOneShot(treeCutSound);
        }

        Instantiate(brokenTreeObject, this.transform.position, Quaternion.identity); //Instantiate the broken tree object and position it to the same position as the regular tree object.
        
        woodPoppup.SetActive(true);
        gameManager.itemsCollected++;
        woodText.text = gameManager.itemsCollected + " / " + gameManager.totalItemsToCollect;

        gameManager.arrow.IncrementTarget();

        // The object is deactivated last, after the replacement has been spawned and the target
        // advanced.
        this.gameObject.SetActive(false);
    }
}
