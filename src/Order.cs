/*
 * Checks whether food prepared for a customer matches that customer's order in the current level's
 * data, for one of four categories chosen by index. Categories 0 and 1 compare one item id and a
 * scale value, while categories 2 and 3 compare a set of prepared ids against the order's id list.
 * The prepared state must already be in the public fields when deliverOrder runs. Each result
 * lands in orderPrepradeTrue at the category's index, and any mismatch also starts the wrong-goods
 * coroutine on coreControll's preparation component.
 */
using UnityEngine;

public class Order : MonoBehaviour
{
    /// <summary>
    /// Scratch buffer that the multi-item checks fill with the order's ids, widened from byte to
    /// int. It has three slots.
    /// </summary>
    public int[] customerOrders = new int[3];
    public CoreController coreControll;

    /// <summary>
    /// Count of filled slots in tanagholatFoodPreprade from the last category-3 check, kept as a
    /// field rather than a local.
    /// </summary>
    [HideInInspector]
    public int countPrepradeTanagholat;
    public int protoeinFoodPreprade;
    public int labaniyatFoodPreprade;
    /// <summary>
    /// Prepared item ids, one per slot. A -1 marks an empty slot and never matches, because order
    /// ids are bytes.
    /// </summary>
    public int[] khoshkbarFoodPreprade;
    public int[] tanagholatFoodPreprade;
    public float protoeinValuePreprade;
    public float labaniyatValuePreprade;

    /// <summary>
    /// One result per category index 0 to 3, so it needs at least four entries.
    /// </summary>
    [HideInInspector]
    public bool[] orderPrepradeTrue;
    /// <summary>
    /// Which order items the last category-3 check matched. It is reallocated to the order length
    /// on each attempt that passes the count test.
    /// </summary>
    [HideInInspector]
    public bool[] orderCheckTanagholat;

    /// <summary>
    /// Only categoryTypeNum 0 to 3 does anything; any other value leaves every flag unchanged.
    /// customerNum indexes dataCustomer of the level at dataRef.lvlNumber.
    /// </summary>
    public void deliverOrder(int categoryTypeNum,int customerNum)
    {
        if (categoryTypeNum == 0)
        {

            byte orderData = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].order[0];
            byte orderTarazuData = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].orderValue;
            // Both the first order id and the scale value must match exactly. The byte orderValue
            // is compared with a float, so a fractional prepared value such as 2.5 never passes.
            if (orderData == protoeinFoodPreprade && orderTarazuData == protoeinValuePreprade)
            {
                orderPrepradeTrue[0] = true;
            }
            else
            {
                StartCoroutine(coreControll.preprationRef.ieWrongGoods());
                orderPrepradeTrue[0] = false;
            }
        }
        else if (categoryTypeNum == 1)
        {
            byte orderData = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].order[0];
            byte orderTarazuData = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].orderValue;
            // Same exact id-and-value test as category 0, against the labaniyat fields.
            if (orderData == labaniyatFoodPreprade && orderTarazuData == labaniyatValuePreprade)
            {
                orderPrepradeTrue[1] = true;
            }
            else
            {
                orderPrepradeTrue[1] = false;
                StartCoroutine(coreControll.preprationRef.ieWrongGoods());
            }
        }
        else if (categoryTypeNum == 2)
        {
            // Counting filled slots first means a wrong item count skips matching entirely:
            // countOrderKhosbar stays 0, which fails whenever the order is non-empty.
            int countPrepradeKhosbar = 0;
            for (int i = 0; i < khoshkbarFoodPreprade.Length; i++)
            {
                if (khoshkbarFoodPreprade[i] != -1)
                {
                    countPrepradeKhosbar++;
                }
            }
            int customerlength = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].order.Length;

            int countOrderKhosbar = 0;
            if (countPrepradeKhosbar == customerlength)
            {
                orderPrepradeTrue[2] = false;
                for (int i = 0; i < 2; i++)
                {
                    customerOrders[i] = 0;
                }
                // Each order item and each prepared item may be counted once, so one prepared
                // item cannot match two order items, nor one order item two prepared ones.
                bool[] orderCheckKhosbar = new bool[customerlength];
                bool[] preparedCheckKhosbar = new bool[khoshkbarFoodPreprade.Length];
                for (int i = 0; i < customerlength; i++)
                {
                    orderCheckKhosbar[i] = false;
                }
                // Greedy one-to-one matching gives each order id the first unused prepared slot
                // with the same id. Example: for order [5,5,7] and prepared [5,7,5,-1], the first
                // 5 takes slot 0, the second 5 takes slot 2 and 7 takes slot 1. That makes the
                // count 3, and the check passes.
                for (int i = 0; i < customerlength; i++)
                {
                    customerOrders[i] = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].order[i];
                    for (int j = 0; j < khoshkbarFoodPreprade.Length; j++)
                    {
                        if (customerOrders[i] == khoshkbarFoodPreprade[j] && orderCheckKhosbar[i] == false && preparedCheckKhosbar[j] == false)
                        {
                            orderCheckKhosbar[i] = true;
                            preparedCheckKhosbar[j] = true;
                            countOrderKhosbar++;
                        }
                    }
                }
            }

            // An empty order passes here whatever was prepared, since both sides are then 0.
            if (countOrderKhosbar == customerlength)
            {
                orderPrepradeTrue[2] = true;
            }
            else
            {
                StartCoroutine(coreControll.preprationRef.ieWrongGoods());
                orderPrepradeTrue[2] = false;
            }

        }
        else if (categoryTypeNum == 3)
        {
            countPrepradeTanagholat = 0;
            for (int i = 0; i < tanagholatFoodPreprade.Length; i++)
            {
                if (tanagholatFoodPreprade[i] != -1)
                {
                    countPrepradeTanagholat++;
                }
            }
            int customerlength = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].order.Length;

            int countOrderTanagholat = 0;
            if (countPrepradeTanagholat == customerlength)
            {
                orderPrepradeTrue[3] = false;
                for (int i = 0; i < 3; i++)
                {
                    customerOrders[i] = 0;
                }
                // Unlike in category 2, the match flags go in a field, so they stay on the
                // component after the call.
                orderCheckTanagholat = new bool[customerlength];
                bool[] preparedCheckTanagholat = new bool[tanagholatFoodPreprade.Length];
                for (int i = 0; i < customerlength; i++)
                {
                    orderCheckTanagholat[i] = false;
                }
                for (int i = 0; i < customerlength; i++)
                {
                    customerOrders[i] = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[customerNum].order[i];
                    for (int j = 0; j < tanagholatFoodPreprade.Length; j++)
                    {
                        if (customerOrders[i] == tanagholatFoodPreprade[j] && orderCheckTanagholat[i] == false && preparedCheckTanagholat[j] == false)
                        {
                            orderCheckTanagholat[i] = true;
                            preparedCheckTanagholat[j] = true;
                            countOrderTanagholat++;
                        }
                    }
                }
            }
            // Same rule as category 2: every order item must claim its own prepared slot.
            if (countOrderTanagholat == customerlength)
            {
                orderPrepradeTrue[3] = true;
            }
            else
            {
                StartCoroutine(coreControll.preprationRef.ieWrongGoods());
                orderPrepradeTrue[3] = false;
            }

            
        }
    }
}
