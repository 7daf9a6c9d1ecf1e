/*
 * Holds story flags and a special-points counter set during dialogue. GameDataManager.autoSave
 * reads them from the GameSet object's DialogueData and merges them into the save, so these values
 * persist only once autoSave runs.
 */
using UnityEngine;

public class DialogueData : MonoBehaviour
{

    private bool QuinnEgg;
    private int magicContractSplit;
    private bool magicContract;
    private bool carolinHelp;
    private int specialPoints;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /*设置变量************************************************/
    public void setQuinnEgg(bool QuinnEgg)
    {
        this.QuinnEgg = QuinnEgg;
    }
    public void setMagicContractSplit(int magicContractSplit)
    {
        this.magicContractSplit = magicContractSplit;
    }
    public void setMagicContract(bool magicContract)
    {
        this.magicContract = magicContract;
    }
    public void setCarolinHelp(bool carolinHelp)
    {
        this.carolinHelp = carolinHelp;
    }
    public void setSpecialPoints(int specialPoints)
    {
        this.specialPoints = specialPoints;
    }

    //对于增加独特值的函数
    public void addSpecialPoints()
    {

        // Adds one per call. autoSave adds the whole running total to the saved points, once per
        // GameDataManager instance.
        specialPoints=specialPoints+1;

    }

    /*设置变量************************************************/



    /*获得变量************************************************/
    public bool getQuinnEgg()
    {
        return QuinnEgg;
    }
    public int getMagicContractSplit()
    {
        return magicContractSplit;
    }
    public bool getMagicContract()
    {
        return magicContract;
    }
    public bool getCarolinHelp()
    {
        return carolinHelp;
    }
    public int getSpecialPoints()
    {
        return specialPoints;
    }
    /*获得变量************************************************/


}
