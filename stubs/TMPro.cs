// Stand-in for TextMeshPro: the text component that the dialogue box writes to.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}
