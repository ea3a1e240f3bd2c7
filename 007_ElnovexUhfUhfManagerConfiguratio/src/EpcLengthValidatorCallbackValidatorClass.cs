namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System;
    using System.CodeDom.Compiler;
    using Elnovex.Uhf.Driver;
    
    public class EpcLengthValidatorCallbackValidatorClass
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public static void ValidateCallback(object value)
        {
            Validate(value);
        }
        
        public static void Validate(object value)
        {
            if ((value == null))
            {
                throw new System.ArgumentNullException("value");
            }
            if ((value.GetType() != typeof(int)))
            {
				
                throw new System.ArgumentException("EpcLengthValidator only validates integers");
            }
            // custom validation
			Int32 theNumber = (int)value;
			if (theNumber != 96 && theNumber != 496)
			{
				throw new System.ArgumentException("EPC length can only be 96 or 496 bits long.", "value");
			}
        }
    }
}
