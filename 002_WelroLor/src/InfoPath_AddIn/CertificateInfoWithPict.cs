namespace InfoPath_AddIn {
    using System;
    using System.Drawing;

    /// <summary>
    /// Used as a cache for the image that is displayed for a particular certificate info-block.
    /// </summary>
    public struct CertificateInfoWithPict {
        public variant_interface.CertificateInfoLocalManagedCopy certInfo;
        public Image sigImg;
        public string signature;

        public CertificateInfoWithPict(String sig, variant_interface.CertificateInfoLocalManagedCopy c, Image i) {
            this.signature = sig;
            this.certInfo = c;
            this.sigImg = i;
        }

        // constructor without image
        public CertificateInfoWithPict(String sig, variant_interface.CertificateInfoLocalManagedCopy c) : this(sig, c, null) {
            // An entry built without an image gets status -1, overriding whatever status c
            // carried.
            this.certInfo.signatureStatus = -1;
        }


    }
}
