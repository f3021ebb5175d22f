public class ItemDataList {

	public int itemIndex;
	public int ID;
	public int rearty;
	public int getTime;
	public int kind;
	public int[] data;

	public ItemDataList(int _id, int _rearty, int _getTime, int m0, int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8, int m9, int m10, int _itemIndex){
		data = new int[]{_id, _rearty, _getTime, m0, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10};
		ID = _id;
		rearty = _rearty;
		getTime = _getTime;
		kind = ItemData.ItemDatas[_id, 17];
		itemIndex = _itemIndex;
	}

	public static int CompareReartyDesc(ItemDataList a, ItemDataList b){
		return b.rearty - a.rearty;
	}

	public static int CompareReartyAsc(ItemDataList a, ItemDataList b){
		return a.rearty - b.rearty;
	}

	public static int CompareGetTimeDesc(ItemDataList a, ItemDataList b){
		return b.getTime - a.getTime;
	}

	public static int CompareKindAsc(ItemDataList a, ItemDataList b){
		return a.kind - b.kind;
	}
}
