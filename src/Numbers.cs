/*
 * Shows the Timer's time in hundredths as digit sprites, padding to four digits when the number
 * has two or three.
 */
using UnityEngine;
using UnityEngine.UI;

public class Numbers : MonoBehaviour
{
    public Sprite[] nums;
    public Image[] imgs;

    // Start is called before the first frame update
    void Start()
    {
        int n = (int)(FindObjectOfType<Timer>().curentTime * 100);
        string cn = n.ToString();
        // Only lengths 2 and 3 are padded. For example, 1.23 seconds gives 123, shown as 0123.
        // Other lengths fill images from the left unpadded.
        if (cn.Length==3)
        {
            cn = "0" + cn;
        }
        if(cn.Length==2)
        {
            cn = "00" + cn;
        }
        char[] ch = cn.ToCharArray();
        for(int i =imgs.Length-1;i>=0;i--)
        {
            if(i< ch.Length)
            {
                imgs[i].sprite = nums[int.Parse(ch[i].ToString())];
            }
        }
    }
}
