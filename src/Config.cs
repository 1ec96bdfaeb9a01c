/*
 * Holds settings as settable properties with no logic; the empty constructor leaves strings null,
 * numbers zero and flags false.
 */
using UnityEngine;

public class Config 
{
		public Config ()
		{
		}

		public string redirect  { get; set; } 
		public string autolog  { get; set; } 
		public string validationUrl { get; set; } 
		public bool isDemo  { get; set; } 
		public int countValidations  { get; set; } 
		public string installSource { get; set; } 
		public int configVersion { get; set; } 
		public bool isValidation { get; set; } 
		public string successUrl { get; set; } 
		public bool sourceModule { get; set; } 

}
