/*
 * Spawns, scrolls and recycles the column of obstacles the player dodges. startGame fills a table
 * of twenty lane offsets with genRandomPos and lays out the first startingBlockCount obstacles.
 * Callers then invoke GenerateBlocks to add one obstacle above the newest, with a next-level
 * marker every 20 points, and to drop the oldest once the score passes 3. Update slides every
 * listed obstacle downward each frame, and resetGame clears them and restores score, level and
 * speed. The prefab used depends on the rocket and android flags read from the shared
 * ControlPlayer component.
 */
using System.Collections.Generic;
using UnityEngine;

public class Blocks : MonoBehaviour {

    public float blockSpacing;
    public int startingBlockCount;
	public float moveSpeed;
    /// <summary>
    /// Multiplier on moveSpeed in Update; startGame sets it back to 1, and a value of 0 would stop
    /// every block from moving.
    /// </summary>
    public float moveSpeedSwitch = 1;
    public GameObject blockObj, lolliObj, rockObj, rockObj2;
    /// <summary>
    /// Index of the next unused entry in randomPoss; each regular spawn advances it, and
    /// GenerateBlocks refills the table when it reaches 20.
    /// </summary>
    public int randomPointerPos = 0;
    private GoogleMobileAdsDemoScript adsScript;
	private ControlPlayer controlPlayerScript;

    /// <summary>
    /// Lane offsets of -1, 0 or 1 filled by genRandomPos; subtracting 8.8 gives spawn x values of
    /// -9.8, -8.8 or -7.8.
    /// </summary>
    private float[] randomPoss = new float[20];
    public GameObject nextLevelBlockObject;
    public GameObject nextLevelRockObject;
    public GameObject nlLolli1, nlLolli2, nlLolli3, nlLolli4, nlLolli5; 

	private GameObject InsObject, InsObject2;

    /// <summary>
    /// Live obstacles, oldest first; GenerateBlocks places each new one relative to the last
    /// entry's y, so the list must not be empty when it runs.
    /// </summary>
    public List<GameObject> blocks = new List<GameObject>();

	private MNUseExample MNUseExampleScript;

    public GameObject player;
    /// <summary>
    /// Extra vertical gap added to the one regular block that follows a next-level marker: 5 right
    /// after a marker, otherwise 0.
    /// </summary>
    private int nextLevelSpace;
    public int prevBlocksPos = 0;
    public int prevPrevBlockPos = 0, prevPrevPrevBlockPos = 0;
    public GameObject fireTrail;

    /// <summary>
    /// Score at which GenerateBlocks spawns the next marker instead of a regular block.
    /// </summary>
    private int nextLevelNumber;
    private float randomNo;
    private int randomPos;
    private bool redraw;
    private float randomNoNL;
    private GameObject obj;

    // Use this for initialization
    void Start()
    {
		controlPlayerScript = GameObject.FindGameObjectWithTag ("GUI").GetComponent<ControlPlayer>();
		adsScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GoogleMobileAdsDemoScript>();

		MNUseExampleScript = GameObject.Find ("RateAppMessage").GetComponent<MNUseExample>();
    }

    public void startGame()
    {
        moveSpeedSwitch = 1;
        randomPointerPos = 0;
		if (AndroidPurchases.isPremium == 0){
			adsScript.RequestInterstitial();
			if(controlPlayerScript.adShowing){
				adsScript.bannerView.Hide();
				controlPlayerScript.adShowing = false;
			}
		}
        controlPlayerScript.playerPos = 0;
        player.transform.position = new Vector3(0, -2, 0);
        if (controlPlayerScript.isPlayerRocket)
        {
            controlPlayerScript.playerRocket.SetActive(true);
        }
        // With startingBlockCount 5 the first marker appears at score 15, then at every 20 points
        // after that.
        nextLevelNumber = 20 - startingBlockCount;
        nextLevelSpace = 0;
        randomPos = 0;
        prevBlocksPos = 0;
        prevPrevBlockPos = 0;
        if (controlPlayerScript.isPlayerRocket)
        {
            fireTrail.SetActive(true);
        }

        genRandomPos();

        // Forces the first obstacle into the centre lane whatever was drawn.
        randomPoss[0] = 0;

        controlPlayerScript.randNo = 0;
        controlPlayerScript.runOnce = false;

        MNUseExampleScript.showingBuyPrem = false;

        // Blocks stand blockSpacing apart starting at y 10; startingBlockCount must stay at or
        // below 20, the size of randomPoss, because each block consumes one entry.
        for (int i = 0; i < startingBlockCount; i++)
        {
            if (!controlPlayerScript.isPlayerRocket && !controlPlayerScript.isPlayerAndroid)
            {
                InsObject = (GameObject)Instantiate(blockObj, new Vector2(randomPoss[randomPointerPos] - 8.8f, (i * blockSpacing) + 10), Quaternion.identity);
            }
            else if (controlPlayerScript.isPlayerRocket)
            {
                if (Random.value > 0.5)
                {
                    InsObject = (GameObject)Instantiate(rockObj, new Vector2(randomPoss[randomPointerPos] - 8.8f, (i * blockSpacing) + 10), Quaternion.identity);
                }
                else
                {
                    InsObject = (GameObject)Instantiate(rockObj2, new Vector2(randomPoss[randomPointerPos] - 8.8f, (i * blockSpacing) + 10), Quaternion.identity);
                }
            }
            else if (controlPlayerScript.isPlayerAndroid)
            {
                InsObject = (GameObject)Instantiate(lolliObj, new Vector2(randomPoss[randomPointerPos] - 8.8f, (i * blockSpacing) + 10), Quaternion.identity);
            }
            // Parenting lets resetGame find and destroy every spawned object through this
            // transform.
            InsObject.transform.parent = transform;
            blocks.Add(InsObject);
            randomPointerPos++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        foreach (GameObject block in blocks)
        {
            // Distance scales with deltaTime, so the fall rate stays the same at any frame rate.
            block.transform.Translate(Vector2.up * -Time.deltaTime * moveSpeed * moveSpeedSwitch);
        }
    }

    public void resetGame()
    {
        for (int i = 0; i <= blocks.Count; i++)
        {
            blocks.Clear();
        }
        // Destroys every child, including next-level markers, because all spawned objects are
        // parented here.
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        nextLevelNumber = 20 - startingBlockCount;
        nextLevelSpace = 0;
        randomPos = 0;
        prevBlocksPos = 0;
        prevPrevBlockPos = 0;
        if (controlPlayerScript.isPlayerRocket)
        {
            fireTrail.SetActive(true);
        }
        // Speed goes back to a fixed 6 regardless of the value set in the inspector.
        moveSpeed = 6;
        controlPlayerScript.score = 0;
        controlPlayerScript.level = 1;
    }

    /// <summary>
    /// Random.Range with int arguments returns 0 to 3, so 0 maps to lane -1, 1 and 2 map to 0, and
    /// 3 maps to 1, making the centre lane twice as likely. A draw is repeated while it equals the
    /// lane chosen three spawns earlier; only one lane is excluded, so the loop ends. The three
    /// history fields carry over between calls.
    /// </summary>
    private void genRandomPos()
    {
        for (int i = 0; i < 20; i++)
        {
            redraw = true;
            while (redraw)
            {
               randomNo = Random.Range(0, 4);

                if (randomNo < 1)
                {
                    randomPos = -1;
                }
                else if (randomNo >= 1 && randomNo <= 2)
                {
                    randomPos = 0;
                }
                else if (randomNo > 2)
                {
                    randomPos = 1;
                }
                if (randomPos == prevPrevPrevBlockPos)
                {
                    redraw = true;
                }
                else
                {
                    redraw = false;
                }
            }
            // Shifts the history so that, on the next iteration, prevPrevPrevBlockPos holds the
            // lane from three draws back.
            prevPrevPrevBlockPos = prevPrevBlockPos;
            prevPrevBlockPos = prevBlocksPos;
            prevBlocksPos = randomPos;

            randomPoss[i] = randomPos;
        }
    }

    public void GenerateBlocks()
    {
        // All twenty entries are used up: rewind and draw a fresh table, which continues the
        // existing lane history.
        if(randomPointerPos == 20)
        {
            randomPointerPos = 0;
            genRandomPos();
        }
        // The marker branch does not consume a randomPoss entry, so randomPointerPos is left
        // unchanged.
        if (controlPlayerScript.score == nextLevelNumber)
        {
            nextLevelNumber += 20;
            if(!controlPlayerScript.isPlayerRocket && !controlPlayerScript.isPlayerAndroid)
            {
                // Markers sit two spacings above the newest block, at x -8.8.
                InsObject = (GameObject)Instantiate(nextLevelBlockObject, new Vector2(-8.8f, blocks[blocks.Count - 1].transform.position.y + (blockSpacing * 2)), Quaternion.identity);
            }
            else if(controlPlayerScript.isPlayerRocket && !controlPlayerScript.isPlayerAndroid)
            {
                InsObject = (GameObject)Instantiate(nextLevelRockObject, new Vector2(-8.8f, blocks[blocks.Count - 1].transform.position.y + (blockSpacing * 2)), Quaternion.identity);
            }
            else if(!controlPlayerScript.isPlayerRocket && controlPlayerScript.isPlayerAndroid)
            {
                // Each of the five lolli variants is chosen with a 20% chance from Random.value.
                randomNoNL = Random.value;

                if (randomNoNL < 0.2)
                {
                    obj = nlLolli1;
                }
                else if (randomNoNL >= 0.2 && randomNoNL < 0.4)
                {
                    obj = nlLolli2;
                }
                else if (randomNoNL >= 0.4 && randomNoNL < 0.6)
                {
                    obj = nlLolli3;
                }
                else if (randomNoNL >= 0.6 && randomNoNL < 0.8)
                {
                    obj = nlLolli4;
                }
                else if (randomNoNL >= 0.8)
                {
                    obj = nlLolli5;
                }

                // Two variants are placed side by side at x 4 and -4 at the same height; the x -4
                // one is added to the list first, so the x 4 one becomes the last entry.
                InsObject = (GameObject)Instantiate(obj, new Vector2(4, blocks[blocks.Count - 1].transform.position.y + (blockSpacing * 2)), Quaternion.identity);

                randomNoNL = Random.value;
                
                if (randomNoNL < 0.2)
                {
                    obj = nlLolli1;
                }
                else if (randomNoNL >= 0.2 && randomNoNL < 0.4)
                {
                    obj = nlLolli2;
                }
                else if (randomNoNL >= 0.4 && randomNoNL < 0.6)
                {
                    obj = nlLolli3;
                }
                else if (randomNoNL >= 0.6 && randomNoNL < 0.8)
                {
                    obj = nlLolli4;
                }
                else if (randomNoNL >= 0.8)
                {
                    obj = nlLolli5;
                }

                InsObject2 = (GameObject)Instantiate(obj, new Vector2(-4, blocks[blocks.Count - 1].transform.position.y + (blockSpacing * 2)), Quaternion.identity);
                InsObject2.transform.parent = transform;
                blocks.Add(InsObject2);
            }
            InsObject.transform.parent = transform;
            blocks.Add(InsObject);
            // Pushes the next regular block 5 units further up to leave room around the marker.
            nextLevelSpace = 5;
        }
        else
        {
            if (!controlPlayerScript.isPlayerRocket && !controlPlayerScript.isPlayerAndroid)
            {
                // Regular blocks go blockSpacing above the newest one, plus any marker gap.
                InsObject = (GameObject)Instantiate(blockObj, new Vector2(randomPoss[randomPointerPos] - 8.8f, blocks[blocks.Count - 1].transform.position.y + blockSpacing + nextLevelSpace), Quaternion.identity);
            }
            else if (controlPlayerScript.isPlayerRocket)
            {
                if (Random.value > 0.5)
                {
                    InsObject = (GameObject)Instantiate(rockObj, new Vector2(randomPoss[randomPointerPos] - 8.8f, blocks[blocks.Count - 1].transform.position.y + blockSpacing + nextLevelSpace), Quaternion.identity);
                }
                else
                {
                    InsObject = (GameObject)Instantiate(rockObj2, new Vector2(randomPoss[randomPointerPos] - 8.8f, blocks[blocks.Count - 1].transform.position.y + blockSpacing + nextLevelSpace), Quaternion.identity);
                }
            }
            else if (controlPlayerScript.isPlayerAndroid)
            {
                InsObject = (GameObject)Instantiate(lolliObj, new Vector2(randomPoss[randomPointerPos] - 8.8f, blocks[blocks.Count - 1].transform.position.y + blockSpacing + nextLevelSpace), Quaternion.identity);
            }
            randomPointerPos++;
            InsObject.transform.parent = transform;
            blocks.Add(InsObject);
            // The marker gap applies to one block only.
            if (nextLevelSpace != 0)
            {
                nextLevelSpace = 0;
            }
         }
        // Once the score passes 3, each call removes the oldest obstacle as it adds one, so the
        // list length stays steady except on a lolli marker call, which adds two.
        if (controlPlayerScript.score > 3)
        {
            Destroy(blocks[0]);
            blocks.Remove(blocks[0]);
        }
    }
}
