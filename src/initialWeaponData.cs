/*
 * Fills one UI Text with a single stat of one elemental weapon at the weapon's current level;
 * whichWeapon picks the weapon and whichData picks the stat. On Start it takes the shared
 * PlayerInformation from the GameDataManager on the object named GameSet, then attributeData
 * routes to the fire, ice or light method. That method switches first on the stored level and then
 * on the stat. Level 0 shows a dash placeholder, and a level n from 1 to 6 shows base ×
 * growth^(n−1). The text is written once at Start, so a later level change shows only if a public
 * calculate method is called again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must sit on a GameObject that has a Text component, because every branch fetches it with
/// GetComponent&lt;Text&gt;() and overwrites its text.
/// </summary>
public class initialWeaponData : MonoBehaviour
{
    /// <summary>
    /// Read by attributeData to pick the weapon: 1 fire, 2 ice, 3 light. Any other value matches no
    /// case, so the text stays as it was authored in the scene.
    /// </summary>
    public int whichWeapon = 1;
    //1为火焰系武器，2为冰冻系武器，3为闪电系武器
    public int whichData = 1;
    //1为攻击属性，2为防御属性，3为回复属性
    public GameObject gameSet;
    /// <summary>
    /// Assigned in Start; each calculate method reads a weapon level from it, so calling one before
    /// Start has run would dereference a null reference.
    /// </summary>
    private PlayerInformation playerInformation;

    //火焰系武器的初始参数以及升级系数
    private float fireAtk = 90;
    /// <summary>
    /// Fire set: base attack 90, defense 90 and cure 0.0015. Each level past 1 multiplies attack by
    /// 1.35, defense by 1.15 and cure by 1, so fire cure is 0.0015 at every owned level.
    /// </summary>
    private float fireDef = 90;
    private float fireCure = 0.0015f;
    private float fireAtkDevelop = 1.35f;
    private float fireDefDevelop = 1.15f;
    private float fireCurDevelop = 1f;

    //冰冻系武器的初始参数以及升级系数
    private float iceAtk = 80;
    /// <summary>
    /// Ice grows most on defense (1.25 per level) and only slightly on cure (1.05); for example,
    /// ice defense at level 6 is 100 × 1.25^5 ≈ 305.18.
    /// </summary>
    private float iceDef = 100;
    private float iceCure = 0.0014f;
    private float iceAtkDevelop = 1.15f;
    private float iceDefDevelop = 1.25f;
    private float iceCurDevelop = 1.05f;

    //闪电系武器的初始参数以及升级系数
    private float lightAtk = 100;
    /// <summary>
    /// Light grows 1.3 per level on attack and 1 on defense, so light defense stays 70 at every
    /// owned level; light cure at level 6 is 0.0012 × 1.1^5 ≈ 0.00193.
    /// </summary>
    private float lightDef = 70;
    private float lightCure = 0.0012f;
    private float lightAtkDevelop = 1.3f;
    private float lightDefDevelop = 1f;
    private float lightCurDevelop = 1.1f;

    // Start is called before the first frame update
    void Start()
    {
        // The lookup is by object name every time Start runs; if no object named GameSet carrying
        // a GameDataManager exists, this line throws and no text is written.
        playerInformation = GameObject.Find("GameSet").GetComponent<GameDataManager>().GetPlayerInformation();
        // Has to come after the assignment above, because every branch it reaches reads a level
        // from playerInformation.
        attributeData(whichWeapon);
    }

    /// <summary>
    /// Only dispatches on the weapon; the level is not passed in but is read inside each target
    /// method. Start is the only caller, so a later change to whichWeapon has no effect.
    /// </summary>
    private void attributeData(int whichone)
    {
        // Unmatched values fall through without writing anything, leaving the authored text
        // visible.
        switch (whichone)
        {
            case 1:
                {
                    calculateFireData();
                    break;
                }
            case 2:
                {
                    calculateIceData();
                    break;
                }
            case 3:
                {
                    calculateLightData();
                    break;
                }
        }
    }

    /// <summary>
    /// Takes playerInformation.fireWeapon as a level and whichData as the stat. A level outside 0–6
    /// or a whichData outside 1–3 matches no case and leaves the text unchanged.
    /// </summary>
    public void calculateFireData()
    {
        // Outer switch on the owned level, inner switch on the stat; every leaf writes the same
        // Text component.
        switch (playerInformation.fireWeapon)
        {
            // Level 0 means the weapon is not owned, so all three stats show the same placeholder.
            case 0:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                    }
                    break;
                }
            // Level 1 shows the base values unscaled, which is the same as base × growth^0.
            case 1:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = fireAtk.ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = fireDef.ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = fireCure.ToString();
                                break;
                            }
                    }
                    break;
                }
            // From level 2 on, the exponent is level − 1; fire attack at level 2 is 90 × 1.35 =
            // 121.5.
            case 2:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                // ToString is called without a format, so fractional results such
                                // as 121.5 are shown with their decimals rather than rounded.
                                gameObject.GetComponent<Text>().text = (fireAtk * Mathf.Pow(fireAtkDevelop, 1f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (fireDef * Mathf.Pow(fireDefDevelop, 1f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (fireCure * Mathf.Pow(fireCurDevelop, 1f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            // Level 3 uses exponent 2: fire attack is 90 × 1.8225 = 164.025 and fire defense is 90
            // × 1.3225 = 119.025.
            case 3:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (fireAtk * Mathf.Pow(fireAtkDevelop, 2f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (fireDef * Mathf.Pow(fireDefDevelop, 2f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (fireCure * Mathf.Pow(fireCurDevelop, 2f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            case 4:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (fireAtk * Mathf.Pow(fireAtkDevelop, 3f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (fireDef * Mathf.Pow(fireDefDevelop, 3f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (fireCure * Mathf.Pow(fireCurDevelop, 3f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            case 5:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (fireAtk * Mathf.Pow(fireAtkDevelop, 4f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (fireDef * Mathf.Pow(fireDefDevelop, 4f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (fireCure * Mathf.Pow(fireCurDevelop, 4f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            // Level 6 is the highest level handled here; fire attack is 90 × 1.35^5 ≈ 403.56.
            case 6:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (fireAtk * Mathf.Pow(fireAtkDevelop, 5f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (fireDef * Mathf.Pow(fireDefDevelop, 5f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (fireCure * Mathf.Pow(fireCurDevelop, 5f)).ToString();
                                break;
                            }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Same layout as calculateFireData, but keyed on playerInformation.iceWeapon and the ice
    /// constants. A change to the level table has to be made in all three calculate methods to keep
    /// the weapons consistent.
    /// </summary>
    public void calculateIceData()
    {
        switch (playerInformation.iceWeapon)
        {
            // An unowned ice weapon shows the same placeholder for all three stats.
            case 0:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                    }
                    break;
                }
            case 1:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = iceAtk.ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = iceDef.ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = iceCure.ToString();
                                break;
                            }
                    }
                    break;
                }
            // Ice level 2: attack is 80 × 1.15 = 92 and defense is 100 × 1.25 = 125.
            case 2:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (iceAtk * Mathf.Pow(iceAtkDevelop, 1f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (iceDef * Mathf.Pow(iceDefDevelop, 1f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (iceCure * Mathf.Pow(iceCurDevelop, 1f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            // Ice level 3: cure is 0.0014 × 1.05^2 = 0.0014 × 1.1025 ≈ 0.0015435.
            case 3:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (iceAtk * Mathf.Pow(iceAtkDevelop, 2f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (iceDef * Mathf.Pow(iceDefDevelop, 2f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (iceCure * Mathf.Pow(iceCurDevelop, 2f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            case 4:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (iceAtk * Mathf.Pow(iceAtkDevelop, 3f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (iceDef * Mathf.Pow(iceDefDevelop, 3f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (iceCure * Mathf.Pow(iceCurDevelop, 3f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            case 5:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (iceAtk * Mathf.Pow(iceAtkDevelop, 4f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (iceDef * Mathf.Pow(iceDefDevelop, 4f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (iceCure * Mathf.Pow(iceCurDevelop, 4f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            // Ice level 6: attack is 80 × 1.15^5 ≈ 160.91.
            case 6:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (iceAtk * Mathf.Pow(iceAtkDevelop, 5f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (iceDef * Mathf.Pow(iceDefDevelop, 5f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (iceCure * Mathf.Pow(iceCurDevelop, 5f)).ToString();
                                break;
                            }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Mirrors the fire and ice methods, keyed on playerInformation.lightWeapon and the light
    /// constants.
    /// </summary>
    public void calculateLightData()
    {
        switch (playerInformation.lightWeapon)
        {
            case 0:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = "- -";
                                break;
                            }
                    }
                    break;
                }
            case 1:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = lightAtk.ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = lightDef.ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = lightCure.ToString();
                                break;
                            }
                    }
                    break;
                }
            // Light level 2: attack is 100 × 1.3 = 130, defense stays 70 × 1 = 70, and cure is
            // 0.0012 × 1.1 = 0.00132.
            case 2:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (lightAtk * Mathf.Pow(lightAtkDevelop, 1f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (lightDef * Mathf.Pow(lightDefDevelop, 1f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (lightCure * Mathf.Pow(lightCurDevelop, 1f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            case 3:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (lightAtk * Mathf.Pow(lightAtkDevelop, 2f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (lightDef * Mathf.Pow(lightDefDevelop, 2f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (lightCure * Mathf.Pow(lightCurDevelop, 2f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            // Light level 4: attack is 100 × 1.3^3 = 219.7.
            case 4:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (lightAtk * Mathf.Pow(lightAtkDevelop, 3f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (lightDef * Mathf.Pow(lightDefDevelop, 3f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (lightCure * Mathf.Pow(lightCurDevelop, 3f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            case 5:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (lightAtk * Mathf.Pow(lightAtkDevelop, 4f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (lightDef * Mathf.Pow(lightDefDevelop, 4f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (lightCure * Mathf.Pow(lightCurDevelop, 4f)).ToString();
                                break;
                            }
                    }
                    break;
                }
            // Light level 6: attack is 100 × 1.3^5 ≈ 371.29.
            case 6:
                {
                    switch (whichData)
                    {
                        case 1:
                            {
                                gameObject.GetComponent<Text>().text = (lightAtk * Mathf.Pow(lightAtkDevelop, 5f)).ToString();
                                break;
                            }
                        case 2:
                            {
                                gameObject.GetComponent<Text>().text = (lightDef * Mathf.Pow(lightDefDevelop, 5f)).ToString();
                                break;
                            }
                        case 3:
                            {
                                gameObject.GetComponent<Text>().text = (lightCure * Mathf.Pow(lightCurDevelop, 5f)).ToString();
                                break;
                            }
                    }
                    break;
                }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
