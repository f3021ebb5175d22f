public class SkillDataList {

	public int skillIndex;
	public int ID;
	public int rearty;
	public int getTime;

	public SkillDataList(int _id, int _rearty, int _getTime, int _skillIndex){
		ID = _id;
		rearty = _rearty;
		getTime = _getTime;
		skillIndex = _skillIndex;
	}

	public static int CompareReartyDesc(SkillDataList a, SkillDataList b){
		return b.rearty - a.rearty;
	}

	public static int CompareRertyAsc(SkillDataList a, SkillDataList b){
		return a.rearty - b.rearty;
	}

	public static int CompareGetTimeDesc(SkillDataList a, SkillDataList b){
		return b.getTime - a.getTime;
	}

	public static int CompareIDAsc(SkillDataList a, SkillDataList b){
		return a.ID - b.ID;
	}
}
