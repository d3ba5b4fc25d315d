// Stand-in for TextMeshPro (TMPro): not TextMeshPro. Text components that hold their text.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}
