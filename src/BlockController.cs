/*
 * Handles a block that reacts when an object tagged BodyCharacter enters its trigger, choosing the
 * outcome from blockType. Start sets how many coins or bullets the block holds. Each hit then
 * plays a sound through AudioEffect.Current, may spawn a coin, heart, bullet or broken-block
 * object, and adds to the static MainGameController.TotalCoinScore (100 per coin) or
 * TotalBulletAmount. Red blocks and BlockNothingToGet blocks destroy themselves on the first hit,
 * while yellow blocks stay and swap to spriteBlockYellow[0] once used up.
 */
using UnityEngine;
public class BlockController : MonoBehaviour {

	// Use this for initialization

    public BlockType blockType;
    public GameObject blockBoken;
    public GameObject coin;
    public GameObject heart;
    public GameObject bullet;
    /// <summary>
    /// These are the coins and bullets left in the block. Start sets them from blockType, and other
    /// types keep the default of 1.
    /// </summary>
    private int countCoin = 1;
    private int countBullet = 1;

    private SpriteRenderer useBlockYellowRenderer;

    public Sprite[] spriteBlockYellow = new Sprite[1];


	void Start () {
        if (blockType == BlockType.BlockYellowGet1Coin 
            || blockType == BlockType.BlockRedGet1Coin)
        {
            countCoin = 1;  
        }
        if (blockType == BlockType.BlockYellowGet8Coin)
        {
            countCoin = 8;  
        }
        if (blockType == BlockType.BlockYellowGet1Bullet)
        {
            countBullet = 1;
        }
        if (blockType == BlockType.BlockYellowGet5Bullet)
        {
            countBullet = 5;
        }


        // The explicit cast requires this object's Renderer to be a SpriteRenderer; yellow blocks
        // use it to show the used sprite.
        useBlockYellowRenderer = (SpriteRenderer)gameObject.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnTriggerEnter2D(Collider2D incoming)
    {
        // Only the object tagged BodyCharacter triggers a block; any other collider is ignored.
        if (incoming.gameObject.tag == "BodyCharacter")
        {
            // The broken-block effect is placed 8 units right of the block and 6.5 units below it.
            Vector3 posBlockBoken = new Vector3(gameObject.transform.position.x + 8f, gameObject.transform.position.y + -6.5f, gameObject.transform.position.z);

            if(blockType == BlockType.BlockNothingToGet)
            {
                AudioEffect.Current.PlayBlockEmpty();
                Instantiate(blockBoken, posBlockBoken, transform.rotation);
                Destroy(gameObject);
            }
            else if (blockType == BlockType.BlockRedGet1Coin)
            {
                
                Instantiate(blockBoken, posBlockBoken, transform.rotation);
                // The block is destroyed in the same call, so this branch runs at most once per
                // block and gives one coin.
                if (countCoin > 0)
                {
                    AudioEffect.Current.PlayGetCoin();

                    Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2.0f, gameObject.transform.position.z);
                    Instantiate(coin, pos, transform.rotation);
                    countCoin--;
                    MainGameController.TotalCoinScore += 100;
                }
                Destroy(gameObject);
            }

            else if (blockType == BlockType.BlockYellowEmptyItem)
            {
                // This type has no limit: every hit replays the empty sound and resets the sprite.
                AudioEffect.Current.PlayBlockEmpty();
                useBlockYellowRenderer.sprite = spriteBlockYellow[0];
            }
            else if (blockType == BlockType.BlockYellowGet1Coin)
            {
                // Only the first hit pays; later hits do nothing because countCoin stays at 0.
                if (countCoin > 0)
                {
                    AudioEffect.Current.PlayGetCoin();
                    
                    useBlockYellowRenderer.sprite = spriteBlockYellow[0];

                    Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.0f, gameObject.transform.position.z);
                    Instantiate(coin, pos, transform.rotation);
                    countCoin--;
                    MainGameController.TotalCoinScore += 100;
                }
            }
            else if (blockType == BlockType.BlockYellowGet8Coin)
            { 
                // Worked count for 8 coins: hits 1 to 7 each spawn a coin and add 100, and hit 8
                // adds 100 and swaps the sprite without spawning, so 800 in total. Afterwards
                // countCoin is below 1 and hits do nothing.
                if (countCoin > 1)
                {
                    AudioEffect.Current.PlayGetCoin();
                    
                    Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.0f, gameObject.transform.position.z);
                    Instantiate(coin, pos, transform.rotation);
                    MainGameController.TotalCoinScore += 100;
                }
                if (countCoin == 1)
                {
                    AudioEffect.Current.PlayGetCoin();

                    useBlockYellowRenderer.sprite = spriteBlockYellow[0];
                    MainGameController.TotalCoinScore += 100;
                }
                countCoin = countCoin - 1;
            }
            else if (blockType == BlockType.BlockRedGetHeart)
            {
                // Heart blocks give no score and break on the first hit.
                AudioEffect.Current.PlayBlockEmpty();
                Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.0f, gameObject.transform.position.z);
                Instantiate(heart, pos, transform.rotation);
                Instantiate(blockBoken, posBlockBoken, transform.rotation);
                Destroy(gameObject);
            }
            else if (blockType == BlockType.BlockYellowGet1Bullet)
            {
                if (countBullet > 0)
                {
                    AudioEffect.Current.PlayShootBullet();
                    
                    useBlockYellowRenderer.sprite = spriteBlockYellow[0];
                    Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.0f, gameObject.transform.position.z);
                    Instantiate(bullet, pos, transform.rotation);
                    countBullet--;
                    MainGameController.TotalBulletAmount++;
                }
            }
            else if (blockType == BlockType.BlockYellowGet5Bullet)
            {
                // This follows the eight-coin pattern: hits 1 to 4 spawn a bullet, hit 5 only
                // swaps the sprite, and each of the five adds one to TotalBulletAmount.
                if (countBullet > 1)
                {
                    AudioEffect.Current.PlayShootBullet();;
                    Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.0f, gameObject.transform.position.z);
                    Instantiate(bullet, pos, transform.rotation);
                    MainGameController.TotalBulletAmount++;
                }
                if (countBullet == 1)
                {
                    AudioEffect.Current.PlayShootBullet();

                    useBlockYellowRenderer.sprite = spriteBlockYellow[0];
                    MainGameController.TotalBulletAmount++;
                }
                countBullet = countBullet - 1;
            }

        }
    }
    void OnCollisionEnter2D(Collision2D incoming)
    {
    }
    

}
