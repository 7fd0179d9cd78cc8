using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckingDocuments : MonoBehaviour
{

    /// <summary>
    /// Today's date is captured once when the component is created and is the reference for every
    /// expiry check.
    /// </summary>
    int currentYear = System.DateTime.Now.Year;
    int currentMonth = System.DateTime.Now.Month;
    int currentDay = System.DateTime.Now.Day;
    public bool invalidTech;
    public bool invalidInsurance;

    public static bool invalid;

    public TextMesh Tech;
    public TextMesh Insurance;

    int day1, day2, month1, month2, year1, year2;

    bool first;

	private void Awake()
	{
        // Build index 2 (level 2) skips date generation because that level does not show
        // documents.
        if (SceneManager.GetActiveScene().buildIndex != 2)
        {
            CreatingAndPrintingRandomDates();
        }
        // In build index 3 the first RandomDates call regenerates dates even though no verdict has
        // been given yet.
        if (SceneManager.GetActiveScene().buildIndex == 3)
		{
            first = true;
		}
    }

	public int InvalidTechOrInsurance()
	{
        if(!invalidInsurance && !invalidTech)
		{
            return 0;
		}
        return 1;
    }

    public void RandomDates()
    {
        // New dates are made only after a verdict was given since the last look (or on the first
        // look in build index 3), so reopening the documents does not reroll them.
        if ((gameController.acceptButton || gameController.rejectButton) && SceneManager.GetActiveScene().buildIndex != 2 || first)
		{
			if (first)
			{
                first = false;
			}
            // Both verdict flags are cleared here, so they count once per car.
            gameController.rejectButton = false;
            gameController.acceptButton = false;
            CreatingAndPrintingRandomDates();
        }
    }
    void CreatingAndPrintingRandomDates()
    {
        // Days run from 1 to 30 only, so day 31 never appears; any day fits any month, since 30
        // never exceeds February's length... except February, where days 29 and 30 can appear.
        day1 = Random.Range(1, 31); //nuo 1 iki 30 atsitiktinay skaičius, atitinkamai su rodomomis dokumentų datom 
        day2 = Random.Range(1, 31);
        month1 = Random.Range(1, 13); //nuo 1 iki 12 atsitiktinay skaičius, atitinkamai su rodomomis dokumentų datom 
        month2 = Random.Range(1, 13);

        // In January expiry years range from last year to next year; otherwise from this year to
        // two years ahead, so some cars are always expired by year.
        if (currentMonth == 1)
        {
            year1 = Random.Range(currentYear - 1, currentYear + 2); //gali sugeneruoti nuo 'praejusio' iki 'ateiancio' metu
            year2 = Random.Range(currentYear - 1, currentYear + 2);
        }
        else
        {
            year1 = Random.Range(currentYear, currentYear + 3); //gali sugeneruoti nuo 'tekancio' iki 'viena ateiancio'
            year2 = Random.Range(currentYear, currentYear + 3);
        }

        string text1 = year1.ToString() + " ";  //sudedama string apie datą; kai month ir day mažesni nei 10, pridedamas 0,
        //kad nesimaisytu dokumentuose skaiciai
        string text2 = year2.ToString() + " ";
        // Single-digit parts get a leading zero so the displayed date keeps a fixed width, e.g.
        // "2024  03 07".
        if (month1 < 10)
        {
            text1 = text1 + " 0" + month1.ToString();
        }
        else
        {
            text1 = text1 + " " + month1.ToString();
        }

        if (month2 < 10)
        {
            text2 = text2 + " 0" + month2.ToString();
        }
        else
        {
            text2 = text2 + " " + month2.ToString();
        }

        if (day1 < 10)
        {
            text1 = text1 + " 0" + day1.ToString();
        }
        else
        {
            text1 = text1 + " " + day1.ToString();
        }

        if (day2 < 10)
        {
            text2 = text2 + " 0" + day2.ToString();
        }
        else
        {
            text2 = text2 + " " + day2.ToString();
        }


        // Validity is worked out from the numbers, not the text, and is computed even on level 2
        // where nothing is shown.
        CheckingDocsValidity();
        if (AnnounceAnimation.level != 2)
            {
            Tech.text = text1;
            Insurance.text = text2;//ir atvaizduojamas tekstas ant stendinių su 3D Text objektu
        }
    }
    void CheckingDocsValidity()//y m d; metai mėnuo diena
    {//tikrinima ar dokumentai galioja, ar dokumentai dar nesibaige, ar pateiktos atsitiktinės datos yra lygios šios dienos datai.
        // A document expires only after its date: a date equal to today still counts as valid.
        if (currentYear == year1)
        {
            if (currentMonth > month1)
            {
                invalidTech = true; //invalid data (techncial inspection or insurance or both).
            }
            else if (currentMonth < month1)
            {
                invalidTech = false;
            }
            else if(currentDay > day1)
            {
                invalidTech = true;
            }
            else
            {
                invalidTech = false;
            }
        }
        else if(currentYear < year1)
        {
            invalidTech = false; //if current year less than the year in our data, that means it is valid.
        }
        else
        {
            invalidTech = true; // Otherwise it's invalid.
        }


        if (currentYear == year2)
        {
            if (currentMonth > month2)
            {
                invalidInsurance = true; //invalid data (techncial inspection or insurance or both).
            }
            else if (currentMonth < month2)
            {
                invalidInsurance = false;
            }
            else if (currentDay > day2)
            {
                invalidInsurance = true;
            }
            else
            {
                invalidInsurance = false;
            }
        }
        else if (currentYear < year2)
        {
            invalidInsurance = false; //if current year less than the year in our data, that means it is valid.
        }
        else
        {
            invalidInsurance = true; // Otherwise it's invalid.
        }

    }
}
