// Stand-in for the EasyFont text-mesh renderer: holds the text and its size.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text { get; set; }

    public float Size { get; set; }
}
