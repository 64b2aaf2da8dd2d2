/*
 * ScriptableObject asset, created from the "Fruit Data" menu entry, that holds levels of
 * customers, each with an order type, arrival time and a list of item/value byte pairs.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Fruit",menuName = "Fruit Data",order = 52)]
public class FruitDb : ScriptableObject
{
       public LevelDatas [] levelData;
}
[System.Serializable]
public class LevelDatas {

	public DataCustomers [] dataCustomer;

}
[System.Serializable]
public class DataCustomers {

	public byte orderType;
	public OrdersData [] orders;
	public ushort arrivedTime;
}

[System.Serializable]
public class OrdersData {

	public byte order;
	public byte orderValue;
}
