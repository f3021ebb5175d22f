/// <summary>
/// Rows are read by unit level; Row sends any level of 11 or more to row 10, so level 15 costs
/// 13000, and leaves negative levels unchanged.
/// </summary>
public static class UnitData {

	//最大HP,レベルアップ費用,予備,ストック最大ゴールド
	public static int[,] UnitDatas = {
		{100,	0,		0,	1000},
		{100,	100,	0,	1000},
		{120,	200,	0,	2000},
		{140,	400,	0,	3000},
		{160,	800,	0,	4000},
		{180,	1500,	0,	5000},
		{200,	2500,	0,	6000},
		{220,	4000,	0,	7000},
		{240,	6000,	0,	8000},
		{260,	9000,	0,	9000},
		{280,	13000,	0,	10000}
	};

	//最後の行を超えたら最後の行
	public static int Row(int level){
		if(level >= UnitDatas.GetLength(0)){
			return UnitDatas.GetLength(0) - 1;
		}
		return level;
	}
}
