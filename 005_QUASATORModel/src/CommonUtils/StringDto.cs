/*
 * Wraps one string Value, which is null until assigned.
 */
using System.ComponentModel.DataAnnotations;
 

namespace QUASATOR.Model.CommonUtils
{
	public class StringDto
	{
        
        public string Value { get; set; }

    }
}
