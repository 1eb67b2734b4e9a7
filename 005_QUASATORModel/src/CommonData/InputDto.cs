/*
 * Wraps a single ModuleName string as a request body.
 */
using System.ComponentModel.DataAnnotations;
 

namespace QUASATOR.Model.CommonData
{
	public class InputDto
	{
        
        public string ModuleName { get; set; }

    }
}
