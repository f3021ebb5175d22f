public static class SkillData {

	public static string[] SkillNameJp = {"ファイア","サンダー","ヒール","アースクエイク"};
	public static string[] SkillNameEn = {"Fire","Thunder","Heal","Earthquake"};
	public static int[] SkillRearty = {0,0,1,2};
}
