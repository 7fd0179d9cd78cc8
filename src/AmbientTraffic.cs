/*
 * Runs a background car loop with no player input. SpawnNewCar replaces the previous car with a
 * random model at this object's position, tints it and starts ChooseVerdict. ChooseVerdict waits
 * 2–5 seconds, plays a reject or accept animation and, 3 or 4 seconds later, calls SpawnNewCar
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmbientTraffic : MonoBehaviour
{
	public GameObject currentAmbientCar;

	public List<GameObject> cars;

	int currentModelID;

	public float minWaitSeconds = 2f;
	public float maxWaitSeconds = 5f;

	void Start()
    {
		SpawnNewCar();
	}

	void Update()
    {
		
	}

	void SpawnNewCar()
	{
		if (currentAmbientCar != null)
		{
			Destroy(currentAmbientCar);
		}

		currentModelID = Random.Range(0, cars.Count);

		currentAmbientCar = Instantiate(cars[currentModelID], transform.position, Quaternion.identity);

		RandomCarColor();

		currentAmbientCar.GetComponent<Animator>().Play("a-in");

		StartCoroutine("ChooseVerdict");
		
	}

	public IEnumerator ChooseVerdict()
	{
		yield return new WaitForSeconds(Random.Range(minWaitSeconds, maxWaitSeconds));

		// Range(0, 3) returns 0, 1 or 2, so about one car in three is rejected.
		if (Random.Range(0, 3) == 0)
		{
			currentAmbientCar.GetComponent<Animator>().Play("a-reject");
		}
		else
		{
			currentAmbientCar.GetComponent<Animator>().Play("a-accept");
		}

		// Integer Range excludes its upper bound, which gives a wait of 3 or 4 seconds.
		yield return new WaitForSeconds(Random.Range(3, 5));

		SpawnNewCar();

		yield return null;
	}

	void RandomCarColor()
	{
		var color = new Color(
			Random.Range(0f, 1f),
			Random.Range(0f, 1f),
			Random.Range(0f, 1f));

		foreach(Transform child in currentAmbientCar.gameObject.transform.Find("default").transform.Find("changeColor").transform)
		{
			child.GetComponent<Renderer>().material.SetColor("_Color", color);
		}
	}
}
