/*
 * Only holds a list of CustomerPrefab references, created empty at construction.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelCustomer : MonoBehaviour
{
    public List<CustomerPrefab> listCustomers = new List<CustomerPrefab>();
}
