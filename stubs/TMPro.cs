// Stand-in for TextMeshPro, which no registry serves: the members that the example scripts call.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public enum TextAlignmentOptions
    {
        Center
    }

    public class TextMeshPro : Component
    {
        public string text = "";
        public float fontSize;
        public TextAlignmentOptions alignment;
        public Color color;
    }

    public class TMP_InputField : Component
    {
        public string text = "";
        public int caretPosition;
        public TMP_InputValidator inputValidator;
    }
}
