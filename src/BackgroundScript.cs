/*
 * Each frame, while the spawner found on "ObstacleSpawnPoint" has changeBG set, shows img[bgCount]
 * on firstBG and the next sprite on this renderer, fading it in through the spawner's alpha.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {

	public Sprite[] img;
	public SpriteRenderer spriteRender;
	public SpriteRenderer firstBG;

	public float minimum;
	public float maximum = 1;

	private float alpha;

	private PrefabsSpawner lvl;

	void Start () {

		spriteRender = GetComponent<SpriteRenderer>();

		GameObject prefabSpawner = GameObject.Find("ObstacleSpawnPoint");

		if(prefabSpawner != null){
			lvl = prefabSpawner.GetComponent<PrefabsSpawner>();
		}
	}

	void Update () {

		if(lvl.bgCount == img.Length){
			lvl.bgCount = 1;
		}

		if(lvl.changeBG){
			// On the last index, wraps around: with four sprites and bgCount 3, bgCount becomes 0,
			// firstBG shows img[3] and this renderer shows img[0], then the array is restored.
			if(lvl.bgCount + 1 > img.Length - 1){
				
				lvl.bgCount = 0;

				Sprite itemOne = img[lvl.bgCount];
				Sprite itemTwo = img[lvl.bgCount + 1];

				img[lvl.bgCount] = img[img.Length - 1];
				img[lvl.bgCount + 1] = itemOne;

				firstBG.sprite = img[lvl.bgCount];
				spriteRender.sprite = img[lvl.bgCount + 1];

				img[lvl.bgCount] = itemOne;
				img[lvl.bgCount + 1] = itemTwo;
				
			}else{
			firstBG.sprite = img[lvl.bgCount];
			spriteRender.sprite = img[lvl.bgCount + 1];
			}

			spriteRender.color = new Color(1f, 1f, 1f, lvl.alpha);
			lvl.alpha = lvl.alpha + 0.005f;
			// Alpha grows 0.005 per frame and SmoothStep maps it into minimum to maximum.
			spriteRender.color = new Color(1f,1f,1f,Mathf.SmoothStep(minimum, maximum, lvl.alpha));
		}
	}
}
