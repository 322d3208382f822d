/*
 * Holds string constants, grouped by region, that code can use by name instead of typing raw
 * strings. The class has no state or methods, so each value is read as Tag.Name.
 */
using UnityEngine;

public class Tag
{
    public const string VerticalLayOut = "VerticalLayOut";
    public const string PropertyScrollText = "PropertyScrollText";
    public const string ChatImage = "ChatImage";
	
	#region 家庭
	public const string Mother = "Mother";
	public const string Publisher= "Publisher";
	public const string Renter = "Renter";
	public const string Cat = "Cat";
	public const string Caution = "Caution";	
	#endregion

	#region 校园
	public const string ASong = "ASong";	
	#endregion

	#region 无宝河
	public const string Passerby = "Passerby";
	public const string AMei = "AMei";
	public const string Na = "Na";
	public const string DaSao = "DaSao";	
	#endregion

	#region 银行
	public const string ShortSaving = "ShortSaving";
	public const string LongSaving = "LongSaving";	
	#endregion
}
