/*
 * Holds a car's hidden cargo and scores the player's verdict on it. Awake sets the shared level
 * and scoreGoal from the scene name, and Start rolls the contraband count, announced mass and real
 * mass. AcceptCar or RejectCar turn the verdict into a score change and pass it to
 * gameController.NextCar, which also brings in the next car. Level 1 judges only documents, level
 * 2 only contraband, and level 3 both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnnounceAnimation : MonoBehaviour
{
    int contraband;
    public int maxContraband = 5;
    public int pasirinkusTeisingai = 2;
    public int pasirinkusNeteisingai = -2;
    public int kontrabantosMultiplierPositive = 1;
    public int kontrabandosMultiplierNegative = -1;
    public int dokumentuMultiplier = -1;

    public int min_mass;
    public int max_mass;
    int mass;
    int real_mass;

    public static int scoreGoal;
    public static int level = 1;

	private void Awake()
	{
		// Scenes with other names keep the previous static values.
		if (SceneManager.GetActiveScene().name == "level 1")
		{
			level = 1;
			scoreGoal = 20;
		}
		else if (SceneManager.GetActiveScene().name == "level 2")
		{
			level = 2;
			scoreGoal = 30;
			
		}
		else if (SceneManager.GetActiveScene().name == "level 3")
		{
			level = 3;
			scoreGoal = 50;
		}
	}

	private void Start()
	{
        // Integer Range excludes its upper bound, so this is 0..maxContraband times 0 or 1, and at
        // least half of the cars carry none.
        contraband = Random.Range(0, maxContraband + 1) * Random.Range(0, 2);  //Šioje vietoje atsitiktinai parenkami skaičiai
        mass = Random.Range(min_mass, max_mass);
        // Each contraband unit adds 50, plus 50–119 extra; for example mass 1000, contraband 3 and
        // extra 80 give 1230.
        real_mass = mass + contraband * 50 + Random.Range(50, 120); //ir skaičiuojamas kontrrabantos svoris
    }

    public void AcceptCar() //Mygtuko "patvirtinti" paspaudimas sukelia šitos funkcijos veikimą
    {
        int addScore = 0;   //Papildoma score reikšmė, galinti būti ir neigiama

		bool documentsInvalid = GameObject.Find("Buildings").gameObject.GetComponent<CheckingDocuments>().InvalidTechOrInsurance() == 1;

        // Accepting a clean car earns pasirinkusTeisingai. At level 3, accepting a car with
        // invalid documents and contraband 4 gives -1 - 4 = -5.
        if ((!(documentsInvalid)) || (level == 2))  //Tikrinima ar dokumentai netvarkingi
        {
            if (contraband == 0 || level == 1) //tikrinama ar yra kontrabanda
            {
                addScore = pasirinkusTeisingai;
            }
            else    //pasirinko patvirtinti kai kontrabanda yra
            {
                if (level != 1)
                {
                    addScore -= contraband;
                }
            }
        }
        else    // pasirinko patvirtinti kai dokumentai netvarkingi
        {
            if (level != 2)
            {
                addScore--;
            }
            if (level != 1) //atemama score jei kontrabandos buvo
            {
                addScore -= contraband;
            }
        }
        GameObject.Find("Buildings").GetComponent<gameController>().NextCar(addScore);//paleidžiama funkcija sekanti automobilį
                                                                                      //ir paduodam partinio skaičiavimo addScore reikšmė
    }
    public void RejectCar() //Mygtuko "atmesti" paspaudimas sukelia šitos funkcijos veikimą
    {
        int addScore = 0;
        bool documentsInvalid = GameObject.Find("Buildings").gameObject.GetComponent<CheckingDocuments>().InvalidTechOrInsurance() == 1;

        // This mirrors AcceptCar with the signs reversed: rejecting a clean car costs
        // pasirinkusNeteisingai, while the level 3 case with invalid documents and contraband 4
        // earns +5.
        if ((!(documentsInvalid)) || level == 2)
        {
            if (contraband == 0 || level == 1)
            {
                Debug.Log("enpraleido tvarkingos");
                addScore = pasirinkusNeteisingai;
            }
            else
            {
                Debug.Log("nepraleidai netvarkingos");
                if (level != 1)
                {
                    addScore += contraband;
                }
            }
        }
        else
        {
            Debug.Log("nepraleidai netvarkingos");
            if (level != 2)
            {
                addScore++;
            }
            if (level != 1)
            {
                addScore += contraband;
            }
        }
        GameObject.Find("Buildings").GetComponent<gameController>().NextCar(addScore);
    }

    /// <summary>
    /// Mass is the announced weight shown by DocumentsButton, and RealMass is the value the scale
    /// reveals.
    /// </summary>
    public int Mass()
    {
        return mass;
    }
    public int RealMass()
    {
        return real_mass;
    }
    public int Contraband()
    {
        return contraband;
    }
}
