/*
 * Sets a bullet's label and sprite, and decides what happens when its trigger touches a player, a
 * wall or another bullet. The color chosen through SetColor decides each outcome.
 */
using UnityEngine;
 
public class Bullet : MonoBehaviour
{
    public UILabel SwearLabel;
    public UISprite BulletSprite;

    public BulletType bulletType = BulletType.Ass;

    public Vector3 Direction;

    public static int[] BulletValues = new int[] { 1, 2, 3, 4 };

    public int PlayerID;

    public bool isDefaultColor;

    public GameObject PuffPrefab;

    void Start()
    {
        SwearLabel.text = bulletType.ToString();
    }

    public void SetColor(bool isDefaultColor)
    {
        // Looks the sprite up on first use, so SetColor works even when called before the
        // reference is assigned.
        if (BulletSprite == null)
        {
            BulletSprite = GetComponentInChildren<UISprite>();
        }

        // Non-default bullets get a light blue tint and a sprite name ending in "_s", so Ass
        // becomes Ass_s.
        BulletSprite.color = isDefaultColor ? Color.white : new Color(0.5f, 0.5f, 1.0f);
        this.isDefaultColor = isDefaultColor;
        BulletSprite.spriteName = isDefaultColor ? bulletType.ToString() : bulletType.ToString() + "_s";
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "Player")
        {
            Player tempPlayer = other.gameObject.GetComponent<Player>();

            //do nothing if player
            if (tempPlayer.PlayerID == this.PlayerID)
            {
                return;
            }

            // A player of the same color takes no damage and the bullet is absorbed, but a raised
            // shield still breaks.
            if (tempPlayer.isDefaultColor == this.isDefaultColor)
            {
                if(tempPlayer.isShielding)
                {
                    tempPlayer.ShieldBreak();
                }

                Destroy(this.gameObject);
            }
            else
            {
                tempPlayer.TakeDamage(this);
                Destroy(this.gameObject);
            }
        }
        else if(other.tag == "Wall")
        {
            Destroy(this.gameObject);
        }
        else if (other.tag == "Bullet")
        {
            Bullet tempBullet = other.GetComponent<Bullet>();

            // Only bullets of opposite colors cancel each other. Bullets of the same color pass
            // through each other.
            if(tempBullet.isDefaultColor != this.isDefaultColor)
            {
                // The integer Random.Range excludes its maximum, so it picks 0 to 9 and spawns a
                // puff on about one collision in ten.
                if (Random.Range(0, 10) == 5)
                { 
                    Instantiate(PuffPrefab, this.transform.position, Quaternion.identity);
                }
                
                Destroy(other.gameObject);
                Destroy(this.gameObject);
            }
        }
    }
}
