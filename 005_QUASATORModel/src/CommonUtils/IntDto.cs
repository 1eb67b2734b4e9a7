/*
 * Wraps one int Value, which reads 0 when not set.
 */
using System.ComponentModel.DataAnnotations;
 

namespace QUASATOR.Model.CommonUtils
{
	public class IntDto
	{
        
        public int Value { get; set; }

    }
}
