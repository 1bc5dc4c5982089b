// Stand-in for the plist reader plug-in: hands the text to the plist-cil package and gives back
// dictionaries as Hashtables, arrays as ArrayLists, and numbers and strings as their values.
using System;
using System.Collections;
using System.Text;
using Claunia.PropertyList;

public class PListManager
{
	// -- False when the text is no plist with a dictionary at its top
	public static bool ParseTextFile(string inText, out Hashtable outResult)
	{
		outResult = null;
		try
		{
			outResult = ToValue(PropertyListParser.Parse(Encoding.UTF8.GetBytes(inText))) as Hashtable;
		}
		catch (Exception)
		{
			return false;
		}
		return outResult != null;
	}

	static object ToValue(NSObject inObject)
	{
		NSDictionary dictionary = inObject as NSDictionary;
		if (dictionary != null)
		{
			Hashtable table = new Hashtable();
			foreach (var pair in dictionary)
				table[pair.Key] = ToValue(pair.Value);
			return table;
		}
		NSArray array = inObject as NSArray;
		if (array != null)
		{
			ArrayList list = new ArrayList();
			foreach (NSObject item in array)
				list.Add(ToValue(item));
			return list;
		}
		return inObject.ToObject();
	}
}
