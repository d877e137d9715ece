/*
 * PropertyAttribute that can name a sub-property; the parameterless constructor leaves
 * SubPropertyName null.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
	public class UnitDirectionAttribute : PropertyAttribute
	{
	    public UnitDirectionAttribute() {}
	
	    public UnitDirectionAttribute(string subPropertyName)
	    {
	        SubPropertyName = subPropertyName;
	    }
	
	    public string SubPropertyName { get; private set; }
	}
}
