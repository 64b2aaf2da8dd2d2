/*
 * Builds the customer objects for a level and releases them one by one as game time passes. Start
 * reads the level's customer data from fruitDb and trims the count by the stored addCustomer
 * setting. createCustomers then makes a paired in-panel and main object for each customer, and
 * both share one randomly chosen character. These objects start inactive. The comeFruit coroutine
 * activates the in-panel objects in data order once coreCotnroller's elapsed time reaches each
 * arrival time and a serving place is free, and it marks that place in servingPlaceTaken.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;

public class CustomerFruit : MonoBehaviour
{
    /// <summary>
    /// One flag per character index 0 to 11; true marks a character already given out in the
    /// current round.
    /// </summary>
    private bool[] enableCharcterArray = new bool[12];
    [SerializeField]
    private FruitDb fruitDb;
    [SerializeField]
    private GameObject customerInPrefab;
    [SerializeField]
    private GameObject customerMainPrefab;
    [SerializeField]
    private GameObject panelMain;
    [SerializeField]
    private PanelCustomer[] panelIn;
    private GameObject[] customerInTemp;
    private GameObject[] customerMainTemp;
    private CustomerPrefab[] customerScriptInTemp;
    private CustomerPrefab[] customerScriptMainTemp;
    private DataCustomers[] dataCustomers;
    private bool[] servingPlaceTaken = new bool[2];
    public CoreController coreCotnroller;
    private int level;
    private int countCustomerInFruit = 0;

    public void Start()
    {
        level = ObscuredPrefs.GetInt("nowLevel", 1) - 51;
        level = 0;
        dataCustomers = fruitDb.levelData[level].dataCustomer;
        int arrayLenght = dataCustomers.Length;
        // A stored addCustomer value of 0 drops the last two customers of the level data, 1 drops
        // the last one, and 2 or any other value keeps them all; for example, 10 entries with
        // addCustomer 0 give 8 customers.
        switch (ObscuredPrefs.GetInt("addCustomer", 0))
        {
            case 0:
                arrayLenght = arrayLenght - 2;
                break;
            case 1:
                arrayLenght = arrayLenght - 1;
                break;
            case 2:
                break;
        }

        // All four arrays share this length, so index i names the same customer in each of them
        // and in dataCustomers.
        customerInTemp = new GameObject[arrayLenght];
        customerMainTemp = new GameObject[arrayLenght];
        customerScriptInTemp = new CustomerPrefab[arrayLenght];
        customerScriptMainTemp = new CustomerPrefab[arrayLenght];

        createCustomers(arrayLenght);

        for (int i = 0; i < panelIn.Length; i++)
        {
            panelIn[i].gameObject.SetActive(false);
        }
        come();
    }
    void createCustomers(int countCustomers)
    {
        for (int i = 0; i < countCustomers; i++)
        {
            customerInTemp[i] = Instantiate(customerInPrefab);
            // The order type selects the panel, so every order type must have a matching index
            // in panelIn.
            customerInTemp[i].transform.SetParent(panelIn[dataCustomers[i].orderType].transform);
            customerScriptInTemp[i] = customerInTemp[i].GetComponent<CustomerPrefab>();
            panelIn[dataCustomers[i].orderType].listCustomers.Add(customerScriptInTemp[i]);

            customerMainTemp[i] = Instantiate(customerMainPrefab);
            customerMainTemp[i].transform.SetParent(panelMain.transform);
            customerScriptMainTemp[i] = customerMainTemp[i].GetComponent<CustomerPrefab>();


            // Counts the unused characters; when all 12 have been given out, the flags are cleared
            // so a new round can reuse them.
            int count = 0;
            for (int j = 0; j < enableCharcterArray.Length; j++)
            {
                if (!enableCharcterArray[j])
                {
                    count++;
                }
            }
            if (count==0)
            {
                for (int j = 0; j < 12; j++)
                {
                    enableCharcterArray[j] = false;
                }
            }
            int number;
            do
            {
                // Random.Range with ints yields 1000 to 4999, and the remainder by 12 maps that to
                // a character index 0 to 11. The draw repeats until it hits an unused index, and
                // it always ends because the reset above leaves at least one free.
                number = UnityEngine.Mathf.FloorToInt(Random.Range(1000, 5000));
                number %= 12;
            }
            while (enableCharcterArray[number]);

            enableCharcterArray[number] = true;
            // Both objects of a customer show the same character, and numberOfCharacter records
            // which one it is.
            customerScriptInTemp[i].characters[number].gameObject.SetActive(true);
            customerScriptMainTemp[i].characters[number].gameObject.SetActive(true);
            customerScriptInTemp[i].numberOfCharacter = number;
            customerScriptMainTemp[i].numberOfCharacter = number;
            customerScriptInTemp[i].skeletonAnimationCharacters[customerScriptInTemp[i].numberOfCharacter].AnimationName = "adi";
            customerInTemp[i].SetActive(false);
            customerMainTemp[i].SetActive(false);
        }
    }
    void come()
    {
        StartCoroutine(comeFruit());
    }
    IEnumerator comeFruit()
    {
        // countCustomerInFruit is the index of the next customer to arrive, in dataCustomers
        // order; the loop ends when it reaches the number of customers listed in panelIn[0].
        while (countCustomerInFruit<panelIn[0].listCustomers.Count)
        {
            Debug.Log("time: " + coreCotnroller.timeRef.timePassed + ">=?" + dataCustomers[countCustomerInFruit].arrivedTime + "<<<" + countCustomerInFruit);
            if (coreCotnroller.timeRef.timePassed >= dataCustomers[countCustomerInFruit].arrivedTime)
            {
                // The two servingPlaceTaken flags stand for two serving places. While both are
                // taken, arrival waits and is polled every 0.1 seconds.
                while (servingPlaceTaken[0] && servingPlaceTaken[1])
                {
                    yield return new WaitForSeconds(0.1f);
                }
                customerInTemp[countCustomerInFruit].SetActive(true);
                countCustomerInFruit++;
                // The arriving customer takes place 0 if it is free, otherwise place 1.
                if (!servingPlaceTaken[0])
                {
                    servingPlaceTaken[0] = true;
                }
                else if (!servingPlaceTaken[1])
                {
                    servingPlaceTaken[1] = true;
                }
                // At least two seconds separate consecutive arrivals.
                yield return new WaitForSeconds(2f);
            }
            else
            {
                // The arrival time is not reached yet, so the check runs again next frame.
                yield return null;
            }

        }
    }
}
