/*
 * ScriptableObject asset, created from the "Hyper Data" menu entry, that holds levels of
 * customers; DataController reads its levelData by level index.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Hyper",menuName = "Hyper Data",order = 52)]
public class HyperDb : ScriptableObject
{
       public LevelData [] levelData;   
}
[System.Serializable]
public class LevelData {

	public DataCustomer [] dataCustomer;

}

[System.Serializable]
public class DataCustomer {

	public byte orderType;
	public byte [] order;
	public byte orderValue;
	public ushort arrivedTime;
}
