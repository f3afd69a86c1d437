using System;

namespace GALVEFEN.Class_Utilities_Library
{
    // --------------------------------------------------
    // Define a class for holding information about the
    // application.
    // --------------------------------------------------
    public class tInfo
    {
        /// <summary>
        /// Holds the model name exactly as passed in; GetModel may rewrite it, which also changes
        /// what later readers of this field see.
        /// </summary>
        public string sModel;
        public const string DefaultModel = "R4500_12";
        public string sApplication;

        // Define an enumeration for the receiver model.
        public enum eRecType { R4500S, R4520C, R4500N, R4500C, R8500S, R8520C, R8500N, R8500C, R4500 };

        /// <summary>
        /// Initialize the class.
        /// </summary>
        public tInfo(string _Model)
        {
            // The application string is built once here, so a later change to sModel does not
            // update it.
            sModel = _Model;
            sApplication = "GALVEFENWinRec_" + sModel;
        }

        /// <summary>
        /// Convert the character representation of the receiver model to an
        /// enumerated type
        /// </summary>
        public int GetModel()
        {
            // A bare "4500N" is accepted as an alias and normalized in place before matching.
            if (sModel == "4500N") sModel = "R4500N";
            switch (sModel)
            {
                case "R4500S":
                    return (int)eRecType.R4500S;
                case "R4520C":
                    return (int)eRecType.R4520C;
                case "R4500N":
                    return (int)eRecType.R4500N;
                case "R4500C":
                    return (int)eRecType.R4500C;
                case "R8500S":
                    return (int)eRecType.R8500S;
                case "R8500C":
                    return (int)eRecType.R8500C;
                case "R8520C":
                    return (int)eRecType.R8520C;
                case "R8500N":
                    return (int)eRecType.R8500N;
                // Any unrecognized name, including null, maps to the generic R4500 value.
                default:
                    return (int)eRecType.R4500;
            }
        }
    }
}
