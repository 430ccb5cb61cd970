/*
 * Drives one level button on a sliding selector. Checking starts half a second after Start. From
 * then on, each late frame the button that sits close to a reference transform is enlarged and its
 * number is stored as the selected level, and the button is dimmed while locked. The label text is
 * parsed as a 1-based sprite index.
 */
using UnityEngine;

public class LevelSObject : MonoBehaviour 
{

	public Transform objToCheck;

	public Transform selected;
	public TextMesh lvlNumber;
	public SpriteRenderer skin;
	
	private Vector3 orgPos;

	public SliderControllerNew sliderControlerRef;
	
	bool canCheck;


    public LevelButtonsCreator_BM levelsBtnCreatorRef;

	public int isLock;
	
	Color col1, col2;

	void Start ()
	{
		orgPos = transform.localPosition;
		
		Invoke ("ActiveChecking", 0.5F);

        UpdateSprite();

		 col1 = skin.color;
		col1.a = 1;
		col2 = skin.color;
		col2.a = 0.3f;
	}

    public void UpdateSprite()
    {
        skin.sprite = levelsBtnCreatorRef._sprits[int.Parse(lvlNumber.text) - 1];
    }



	
	void ActiveChecking ()
	{
		canCheck = true;
	}

    void LateUpdate()
    {
        if(!canCheck)
        return;


        // Distance is rounded to a whole unit, so 3.4 counts as focused (3) and 3.6 does not (4).
        if (checkFocusedBtn () < 4)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("Scale", (Vector3.one)*1.5f, "time", 0.5));

            LevelSelection_BikeMaster.SelectedLevel = int.Parse(lvlNumber.text);
        }
        else
        {
            iTween.ScaleTo(gameObject, iTween.Hash("Scale", (Vector3.one), "time", 0.5));
        }

		
        if (isLock == 1)
        {
            skin.color = col2;
		} 
		else 
		{
            skin.color = col1;
        }
    }

    private int checkFocusedBtn()
    {
        return Mathf.RoundToInt (Vector3.Distance(transform.position, objToCheck.position));
    }
}
