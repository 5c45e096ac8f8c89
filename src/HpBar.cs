/*
 * Tracks a health value, RHp, and shows it each frame as the fill of an Image. Once RHp drops to
 * zero, it loads scene index 2. Damage and heal change RHp from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HpBar : MonoBehaviour
{
    public float maxHp = 1000f;
    public float CurrentHp = 100f;
    public float RHp = 1000f;

    public Image Bar;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any Inspector value, so this component must sit on the same object as the
        // Image it fills.
        Bar = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Turns RHp into a percentage of maxHp. For example, RHp 750 with maxHp 1000 gives 75,
        // which then becomes a fill of 0.75.
        CurrentHp = (RHp / maxHp) * 100f;
        Bar.fillAmount = CurrentHp / 100f;
        if (RHp <= 0)
        {
            die();
        }
    }

     public void Damage(int damageAmount)
    {
        RHp -= damageAmount;
        print("HPPeople" + RHp.ToString());
    }
    public void die()
    {
        SceneManager.LoadSceneAsync(2);
    }

    public void heal()
    {
        RHp += 150f;
    }
}
