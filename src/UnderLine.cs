/*
 * Fills this object's Text with one underscore per character of relateText's trimmed text, copying
 * its scale and font size; Start runs this once.
 */
using UnityEngine;
using System.Text.RegularExpressions;using UnityEngine.UI;
[RequireComponent(typeof(UnityEngine.UI.Text))]
public class UnderLine : MonoBehaviour {
    public Text relateText;
    //下划线
    public void setLine()
    {
        if (relateText != null)
        {
            //缩放
            this.gameObject.transform.localScale = relateText.transform.localScale;
            //设置对应text属性
            Text tex = this.gameObject.GetComponent<Text>();
            // This is overwritten below, where "." does not match newlines, so " ab\ncd " becomes
            // "__\n__".
            tex.text = relateText.text;
            tex.fontSize = relateText.fontSize;
            //每个字符替换为下划线
            tex.text = new Regex(@".").Replace(tex.text.Trim(), @"_");
        }
    }
    // Use this for initialization
    void Start()
    {
        setLine();
    }
}
