/*
 * Declares the contract a host implements to build a generic document from field lists, sign and
 * verify signature blocks, bind and unbind data, keep an audit log, read and write preferences and
 * take redraw and print callbacks. Most operations return an int result code and hand further
 * results back through ref parameters, which the implementation may overwrite. Each bool return or
 * argument marked MarshalAs U1 crosses interop as a single byte instead of the default four-byte
 * Win32 BOOL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 109
#pragma warning disable 1591

namespace variant_interface
{
    public interface IFrameworkAccessor
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool createGenericDocument(IList<FieldInfo> v);

        void debug(String s);

        void writeTo(String file, String s);

        int compress(String file, String path, IList<String> files);

        /*
        @isSigning - true for signing, false for verifying.
         */
        int getSigBlockInfo([MarshalAs(UnmanagedType.U1)] bool isSigning,
            String signatureBlock,
            ref bool isTemplateSigned,
            ref bool isPreviousSignatureSigned,
            IList<String> previousSignatures);

        /// <summary>
        /// encPrevSigs is passed by ref, so the implementation can replace the caller's string with
        /// its own value.
        /// </summary>
        int getEncExtraDataBlock(ref string encPrevSigs);

        /// <summary>
        /// The four ref strings carry results back to the caller; pict and dlgPict are typed only
        /// as ValueType, so they arrive boxed and the interface does not fix their concrete type.
        /// </summary>
        int doSigningProcess(IList<FieldInfo> v, IList<String> views, IList<String> previousSignatures,
            ref String signature, ref String audit, ref String picture, ref String dlgPicture,
            ValueType pict, ValueType dlgPict);

        int verify(String sig, IList<FieldInfo> v, IList<String> views, IList<String> previousSignatures,
            String pict);

        /*
        @status: output variable, holds status for signature.
        */
        int getStatusInfo(String sig, ref int status, String pictBlock, IList<Byte> statusPict);
        ValueType getCertificateInfo(String signatureBlock, String auditTrailBlock);
        ValueType startSigningProcess(int X, int Y, int dlgX, int dlgY);
        /// <summary>
        /// This overload returns nothing, while the int-returning overload below passes its output
        /// through a ref string.
        /// </summary>
        void bind(String signatureBlock, IList<String> f,
            [MarshalAs(UnmanagedType.U1)] bool isTemplateSigned, [MarshalAs(UnmanagedType.U1)] bool isPreviousSignatureSigned);
        int bind(String signatureBlock, ref String result);

        int unbind(String signatureBlock, String dataBlock, String prevSigsBlock, String picture,
            IList<Byte> pict, String dlgPicture, IList<Byte> dlgPict);
        [return: MarshalAs(UnmanagedType.U1)]
        bool getBoundData(String signatureBlock, IList<String> f, ref bool isTemplateSigned,
            ref bool isPreviousSignatureSigned);

        [return: MarshalAs(UnmanagedType.U1)]
        bool isDocumentSigned();

        /// <summary>
        /// The expected size is a uint, so callers cannot pass a negative count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool isValid(uint expectedFieldsSize);

        void dumpData();

        void addPrintSaveToLog(int source);
        void dumpAuditLog(String uri);
        System.String getLastAuditLogLine();

        int audit(ValueType v, [MarshalAs(UnmanagedType.U1)] bool auditOriginal);

        IList<String> getSignatures();

        IList<String> getFields();

        void release();

        void signCurrentSignature(String sig, [MarshalAs(UnmanagedType.U1)] bool isRevalidating, [MarshalAs(UnmanagedType.U1)] bool isLogged);
        void unsignCurrentSignature(String sig, [MarshalAs(UnmanagedType.U1)] bool isInvalid);
        int getStatus(String sig);
        // Redraw callback
        void addCbk(REDRAW_CBK cbk);
        void fireCbks();

        int displayCertInfo(String signatureBlock, String auditTrailBlock, IList<Byte> statusPict);

        void makeDocumentCopy();

        int modifyPict(String sig, IList<Byte> originalPictBlock, IList<Byte> picOut);

        /// <summary>
        /// The PRINT_DELEGATE given here receives a single int when it is invoked.
        /// </summary>
        int hook(PRINT_DELEGATE dlg);

        int setPref(String key, String value);

        /// <summary>
        /// These getPref overloads differ only in the ref parameter's type, so the declared type of
        /// the caller's variable picks the one that runs: a list of key/value pairs, a list of
        /// strings or a single string.
        /// </summary>
        int getPref(String key, ref List<KeyValuePair<String, String>> value);

        int getPref(String key, ref List<String> value);

        int getPref(String key, ref String value);

        int getType(String field);
    }
}
