using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    // The module names the wizard gives a device, e.g. "ADAM_4050" for ADAM4050 with the separator "_".
    public class UtInfo
    {
        /// <summary>
        /// Only Apax5000 types take the "APAX" prefix, and the other three take "ADAM".
        /// </summary>
        public static string GetStrModuleName_4k(Adam4000Type type, string separator)
        {
            return "ADAM" + separator + Model(type);
        }

        public static string GetStrModuleName_5k(Adam5000Type type, string separator)
        {
            return "ADAM" + separator + Model(type);
        }

        public static string GetStrModuleName_6k(Adam6000Type type, string separator)
        {
            return "ADAM" + separator + Model(type);
        }

        public static string GetStrModuleName_Apax5k(Apax5000Type type, string separator)
        {
            return "APAX" + separator + Model(type);
        }

        // The model in a type's name: "4050" of ADAM4050, "5017H" of P_5017H.
        private static string Model(object type)
        {
            string name = type.ToString();
            // The model starts at the first digit; a type name with no digit makes IndexOfAny
            // return -1, and Substring then throws.
            return name.Substring(name.IndexOfAny("0123456789".ToCharArray()));
        }
    }
}
