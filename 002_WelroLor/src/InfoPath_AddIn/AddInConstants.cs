namespace InfoPath_AddIn
{
    /// <summary>
    /// Index of a hidden slot in Office_AddIn.CONSTANTS.REPOS.
    /// </summary>
    public enum LOCATION { PEM = 0, CERT_THUMBPRINT = 1, COMMITMENT_MESSAGE = 2, ARG_SIGN = 3, ROUTING_PROCEDURE = 4, BINDING = 5, INSTRUCTION = 6 }

    public enum IERRORS { DOC_NULL = -100, EXTENSION_INSTRUCTION_ERROR = -101, NAME_NOT_CONSIST = -102, SIGS_NOT_SYNC = (int)variant_interface.IERRORS.SIGS_NOT_SYNC }

    public enum SigStat { NCERT_SIGNED_VALID = (int)variant_interface.DocStatus.NCERT_SIGNED_VALID, CCERT_SIGNED_VALID = (int)variant_interface.DocStatus.CCERT_SIGNED_VALID }

    public enum CERTSTATUS { C_CERT_NOT_VALIDATED = 100, C_CERT_NA = 101 }

    /// <summary>
    /// Message numbers of IView.publish sent by the events.
    /// </summary>
    public enum ACTION { PRINT = 6, GET_VERSION = 13, SHOW_VERSION = 16 }

    public enum ERROR { BAD_METHOD = -1 }

    /// <summary>
    /// Source of a print/save log line (addPrintSaveToLog).
    /// </summary>
    public enum CHANGE_EVENTS { PRINT = 1, SAVE = 2, PREVIEW = 3 }
}
