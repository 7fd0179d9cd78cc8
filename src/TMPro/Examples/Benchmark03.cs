/*
 * Spawns NumberOfNPC copies of a yellow "@" at size 96 when the scene starts, to compare text
 * renderers. SpawnType 0 uses TextMeshPro, and any other value uses the legacy TextMesh with
 * TheFont.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {

        public int SpawnType = 0;
        public int NumberOfNPC = 12;

        public Font TheFont;

        void Awake()
        {

        }


        // Use this for initialization
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    // Every object sits at the origin, so all copies overlap on one spot.
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro text = go.AddComponent<TextMeshPro>();
                    text.alignment = TextAlignmentOptions.Center;
                    text.fontSize = 96;
                    text.text = "@";

                    text.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh text = go.AddComponent<TextMesh>();
                    // TextMesh draws with its renderer's material, so that is set to the font's
                    // material, and TheFont must be assigned for this branch.
                    text.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    text.font = TheFont;
                    text.anchor = TextAnchor.MiddleCenter;
                    text.fontSize = 96;

                    text.color = new Color32(255, 255, 0, 255);

                    text.text = "@";



                }
            }
        }
    }
}
