/*
 * Formats digit entry into the pattern (123) 456-7890, and refuses non-digits by returning the
 * null character. For a digit, the loop visits every position up to the current length, but only
 * the case equal to that length appends to text. pos ends at the value set by that last case, and
 * the digit itself is then returned.
 */
using UnityEngine;

namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function for phone numbers.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Logs on every keystroke.
            Debug.Log("Trying to validate...");
            if (ch < '0' || ch > '9')
                return (char)0;
            //All positions are +1 because this happens BEFORE the character is actually inserted into the string.
            //A different method would be needed if we want to allow additional validation after a character is added.
            int len = text.Length;
            // Example: text "(12" has length 3, so case 3 appends the digit and ") " to give
            // "(123) " with pos 6. Cases 4 and 9 add the missing separator before the digit when
            // text stops just before it.
            for (int i = 0; i < len + 1; i++)
            {
                switch (i)
                {
                    case 0:
                        // An empty field starts with the opening parenthesis.
                        if (i == len) { text = "(" + ch; }
                        pos = 2;
                        break;
                    case 1:
                        if (i == len) { text = text + ch; }
                        pos = 2;
                        break;
                    case 2:
                        if (i == len) { text = text + ch; }
                        pos = 3;
                        break;
                    case 3:
                        if (i == len) { text = text + ch + ") "; }
                        pos = 6;
                        break;
                    case 4:
                        if (i == len) { text = text + ") " + ch; }
                        pos = 7;
                        break;
                    case 5:
                        if (i == len) { text = text + " " + ch; }
                        pos = 7;
                        break;
                    case 6:
                        if (i == len) { text = text + ch; }
                        pos = 7;
                        break;
                    case 7:
                        if (i == len) { text = text + ch; }
                        pos = 8;
                        break;
                    case 8:
                        if (i == len) { text = text + ch + "-"; }
                        pos = 10;
                        break;
                    case 9:
                        if (i == len) { text = text + "-" + ch; }
                        pos = 11;
                        break;
                    case 10:
                        if (i == len) { text = text + ch; }
                        pos = 11;
                        break;
                    case 11:
                        if (i == len) { text = text + ch; }
                        pos = 12;
                        break;
                    case 12:
                        if (i == len) { text = text + ch; }
                        pos = 13;
                        break;
                    // From length 14 on, no case matches, so text is unchanged and pos stays 14.
                    case 13:
                        if (i == len) { text = text + ch; }
                        pos = 14;
                        break;
                }
            }
            return ch;
        }
    }
}
