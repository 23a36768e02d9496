/*
 * A short-lived effect that, on waking, moves itself under the game controller's main panel,
 * starts at zero scale, picks a random two-symbol label, and destroys its own object once its
 * tweener reports finished.
 */
using UnityEngine;

public class Puff : MonoBehaviour {

    public UITweener tweener;
    public UILabel expletive;

    GameController gameController;

	// Use this for initialization
	void Awake () {

        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        this.transform.parent = gameController.MainPanel.transform;
        this.transform.localScale = new Vector3(0,0,1);

        tweener.onFinished += DestroyThisPuff;

        // The integer overload excludes the upper bound, giving 0 to 3; a 0 leaves the label's
        // text as it was.
        int randomInt = Random.Range(0,4);
        if(randomInt == 1)
        {
            expletive.text = "#%";
        }
        else if (randomInt == 2)
        {
            expletive.text = "!*";
        }
        else if (randomInt == 3)
        {
            expletive.text = "*$";
        }

	}
	
    void DestroyThisPuff(UITweener tweener)
    {
        Destroy(this.gameObject);
    }
	
}
