/*
 * Builds the synthesizer's recipe list and crafting screen. Start loads every Recipe under
 * Resources/Recipes and every Sprite under Resources/Images/Items, then creates one button per
 * recipe labelled with its result's name. Clicking a button fills the detail view with the result
 * and its three ingredients, including held and needed counts. The synthesize button looks the
 * recipe up again by the name shown, uses up the ingredients, adds the result and redraws the
 * counts. Recipes and sprites are matched to items by name strings only.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RecipeManager : MonoBehaviour
{
    Inventory inventory;

    /// <summary>
    /// Both lists are filled once in Start and are not changed afterwards.
    /// </summary>
    List<Recipe> recipesList = new List<Recipe>();
    List<Sprite> itemsImages = new List<Sprite>();

    public GameObject recipeButtonPrefab;
    public GameObject recipeScrollViewContent;

    [Header("Recipe Button")]
    public Image itemToCreateImg;
    public Text itemToCreateText;
    public Text itemToCreateDesc;

    public Image item1Img;
    public Text item1ImgNameText;
    public Text item1ImgAmountText;

    public Image item2Img;
    public Text item2ImgNameText;
    public Text item2ImgAmountText;

    public Image item3Img;
    public Text item3ImgNameText;
    public Text item3ImgAmountText;

    void Start()
    {
        inventory = FindObjectOfType<Inventory>();

        // LoadAll returns the Recipe components on the assets in that Resources folder, and the
        // order it returns them in becomes the button order.
        Recipe[] allRecipes = Resources.LoadAll<Recipe>("Recipes");

        foreach (Recipe r in allRecipes)
        {
            recipesList.Add(r);
        }

        Sprite[] itemImages = Resources.LoadAll<Sprite>("Images/Items");

        foreach (Sprite i in itemImages)
        {
            itemsImages.Add(i);
        }

        GenerateRecipeButtons();
    }

    void GenerateRecipeButtons()
    {
        foreach (Recipe r in recipesList)
        {
            // Passing false for worldPositionStays lets the button follow the scroll content's
            // layout instead of keeping the prefab's world placement.
            GameObject recipeButton = Instantiate(recipeButtonPrefab, recipeScrollViewContent.transform, false);

            Text btnText = recipeButton.GetComponentInChildren<Text>();
            btnText.text = r.itemResult.itemName;

            // The listener reads btnText.text at click time, so it sends whatever the label shows
            // at that moment.
            recipeButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                ClickRecipeButton(btnText.text);

            });

        }
    }

    void ClickRecipeButton(string btnName)
    {
        UpdateRecipeGUI(btnName);

    }

    /// <summary>
    /// Every recipe is scanned, so if two recipes share a result name, the later one's data is the
    /// one left on screen.
    /// </summary>
    void UpdateRecipeGUI(string recipeName)
    {
        foreach (Recipe r in recipesList)
        {
            if (r.itemResult.itemName == recipeName)
            {
                itemToCreateText.text = r.itemResult.itemName;
                itemToCreateImg.sprite = GetImageByName(r.itemResult.itemName);
                itemToCreateDesc.text = r.itemResult.itemDescription;

                item1Img.sprite = GetImageByName(r.item1.itemName);
                item1ImgNameText.text = r.item1.itemName;
                // Shown as held/needed. For example, holding 2 of 3 needed reads "2/3" in red, and
                // holding 3 or more turns the text black.
                item1ImgAmountText.text = inventory.GetAmountOfItemByName(r.item1.itemName) + "/" + r.item1Amount.ToString();

                if (inventory.GetAmountOfItemByName(r.item1.itemName) < r.item1Amount)
                {
                    item1ImgAmountText.color = Color.red;
                }
                else
                {
                    item1ImgAmountText.color = Color.black;
                }

                item2Img.sprite = GetImageByName(r.item2.itemName);
                item2ImgNameText.text = r.item2.itemName;
                item2ImgAmountText.text = inventory.GetAmountOfItemByName(r.item2.itemName) + "/" + r.item2Amount.ToString();

                if (inventory.GetAmountOfItemByName(r.item2.itemName) < r.item2Amount)
                {
                    item2ImgAmountText.color = Color.red;
                }
                else
                {
                    item2ImgAmountText.color = Color.black;
                }

                item3Img.sprite = GetImageByName(r.item3.itemName);
                item3ImgNameText.text = r.item3.itemName;
                item3ImgAmountText.text = inventory.GetAmountOfItemByName(r.item3.itemName) + "/" + r.item3Amount.ToString();

                if (inventory.GetAmountOfItemByName(r.item3.itemName) < r.item3Amount)
                {
                    item3ImgAmountText.color = Color.red;
                }
                else
                {
                    item3ImgAmountText.color = Color.black;
                }
            }
        }
    }

    /// <summary>
    /// Crafts from whichever recipe's result name matches the detail view's title, so a recipe
    /// button has to be clicked first.
    /// </summary>
    public void ClickSynthesizeButton()
    {
        foreach (Recipe r in recipesList)
        {
            //if name matches and has enough of the item needed
            if (r.itemResult.itemName == itemToCreateText.text && inventory.GetAmountOfItemByName(r.item1.itemName) >= r.item1Amount &&
                inventory.GetAmountOfItemByName(r.item2.itemName) >= r.item2Amount &&
                inventory.GetAmountOfItemByName(r.item3.itemName) >= r.item3Amount)
            {
                //and there is space for another item
                //or if the inventory is full, there is already the item you are trying to make, it will increase the stack
                if (inventory.CheckIfSpace() == true || inventory.GetAmountOfItemByName(r.itemResult.itemName) >= 1)
                {
                    //REMOVE ITEMS
                    for (int i = 0; i < r.item1Amount; i++)
                    {
                        // RemoveItem takes one unit per call, so an amount of 3 means three calls.
                        inventory.RemoveItem(r.item1.itemName);
                    }

                    for (int i = 0; i < r.item2Amount; i++)
                    {
                        inventory.RemoveItem(r.item2.itemName);
                    }

                    for (int i = 0; i < r.item3Amount; i++)
                    {
                        inventory.RemoveItem(r.item3.itemName);
                    }


                    //GIVE NEW ITEM
                    inventory.AddItem(r.itemResult.itemName);
                }
            }
        }

        //refresh items amounts
        UpdateRecipeGUI(itemToCreateText.text);
    }

    #region HELPER METHODS
    /// <summary>
    /// Searches by sprite name through the whole list. The last match wins, and null is returned
    /// when no loaded sprite has that name.
    /// </summary>
    Sprite GetImageByName(string name)
    {
        Sprite sprite = null;

        foreach (Sprite i in itemsImages)
        {
            if (i.name == name)
            {
                sprite = i;
            }
        }

        return sprite;
    }
    #endregion


}
