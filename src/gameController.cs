/*
 * Runs the checkpoint loop and owns the state shared through statics: score, firstCar, the verdict
 * flags and the camera lock. NextCar applies a score change, replaces the current car with a
 * random model at that model's spawn point and restarts the entry timer. Update drains the score
 * while a car has waited over 20 seconds, and UpdateScore redraws the scoreboard bar and its
 * colour. Other components reach this instance through GameObject.Find("Buildings").
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameController : MonoBehaviour
{
	public TextMesh date;

    public static int level = 1;

    public static float score = 10;

    public static bool acceptOrRejectButtonIsClicked = false;
    public static bool rotationIsOff = false;
    public static bool acceptButton = true;
    public static bool rejectButton = true;

    public Material green;
    public Material red;
    public Material scoreMat;

	public static bool firstCar;
    Vector3[] spawnpoints = new Vector3[10];
    public List<GameObject> cars;
    public GameObject currentCar;
    public float carEntryTime;
    public float timeScoreMultipler = 600;

    public int abilitiesUsed;
    public int abilitiesUsedMultiplier = 1;

    void Awake()
    {
        firstCar = true;
        score = 10;
        // This runs before Start has filled spawnpoints, so the first car appears at the array's
        // default zero position, and Start then replaces it.
        NextCar(0);
        if (AnnounceAnimation.level != 2)
        {
            date.text = System.DateTime.Now.ToString("yyyy/MM/dd");
        }
        GameObject.Find("scoreboard").GetComponent<Renderer>().material = scoreMat;
    }

    void Start()
    {
        // These sources must keep playing while the win, lose and pause screens have the audio
        // listener paused.
        GameObject.Find("win-source").GetComponent<AudioSource>().ignoreListenerPause = true;
        GameObject.Find("lose-source").GetComponent<AudioSource>().ignoreListenerPause = true;
        GameObject.Find("pause-source").GetComponent<AudioSource>().ignoreListenerPause = true;
        Time.timeScale = 1;
        AudioListener.pause = false;
        Debug.Log("start");
        if (AnnounceAnimation.level != 2)
        {
            date.text = System.DateTime.Now.ToString("yyyy/MM/dd");
        }
        score = 10;
        carEntryTime = -1;
        // Spawn points come from the objects car-1 to car-N, where N = cars.Count; the array holds
        // 10, so there can be at most 10 models.
        for (int i = 1; i <= cars.Count; i++)
        {
            spawnpoints[i - 1] = GameObject.Find("car-" + i).transform.position;
        }

        NextCar(0);
        currentCar.GetComponent<Animator>().Play("car-in");

        Debug.Log("sc:" + score);
    }

    bool used_horn = false;

    void Update()
    {
        Debug.Log("Update");
        // A carEntryTime of -1 means no car is waiting. After 20 seconds the score drops by
        // timeScoreMultipler per second, for example 600 * 0.02 s = 12 per frame, and the horn
        // sounds once per car.
        if(carEntryTime != -1 && (Time.time - carEntryTime > 20))
        {
            if(!used_horn)
            {
                GameObject.Find("horn-source").GetComponent<AudioSource>().Play();
                used_horn = true;
            }
            score -= timeScoreMultipler * Time.deltaTime;
            UpdateScore();
        }
    }

    public void NextCar(int addScore)
    {
        Debug.Log("nextCar" + Time.timeScale);
        used_horn = false;

        GameObject.Find("enter-source").GetComponent<AudioSource>().Play();

        carEntryTime = -1;

        score += addScore;
        UpdateScore();
        Debug.Log("score: " + score.ToString());

        if (currentCar != null) {
            Destroy(currentCar);
		}

        int id = Random.Range(0, cars.Count);
        // The model index also picks the spawn point, so each model always enters from its own
        // car-(id+1) position.
        currentCar = Instantiate(cars[id], spawnpoints[id], Quaternion.identity);
        currentCar.gameObject.transform.Rotate(0f,90f,0f);

        RandomCarColor();

        currentCar.GetComponent<Animator>().Play("car-in");
        carEntryTime = Time.time;
    }


    void RandomCarColor()
    {
        var color = new Color(
            Random.Range(0f, 1f),
            Random.Range(0f, 1f),
            Random.Range(0f, 1f));

        foreach (Transform child in currentCar.gameObject.transform.Find("default").transform.Find("changeColor").transform)
        {
            child.GetComponent<Renderer>().material.SetColor("_Color", color);
        }
    }

    void UpdateScore()
    {
        // Between 0 and the goal, the material is left as it was.
        if (score < 0)
        {
            GameObject.Find("scoreboard").GetComponent<Renderer>().material = red;
        }
        else if (score >= AnnounceAnimation.scoreGoal)
        {
            GameObject.Find("scoreboard").GetComponent<Renderer>().material = green;
        }

        var tempScale = GameObject.Find("scoreboard").gameObject.transform.localScale;
        // Bar width follows progress toward scoreGoal: score 10 with goal 20 gives 0.9 * 0.5 =
        // 0.45, and a negative score gives a negative x scale.
        float newX = (0.9f) * (score/AnnounceAnimation.scoreGoal);

        GameObject.Find("scoreboard").gameObject.transform.localScale = new Vector3(newX, tempScale.y, tempScale.z);

    }
}
