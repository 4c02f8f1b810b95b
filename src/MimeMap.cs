/*
 * Keeps a case-insensitive dictionary from file extension to MIME content type. The shared
 * instance is filled with a fixed table when it is constructed, and mappings can be added or
 * overridden afterwards. Every write, including each row of the built-in table, goes through
 * SetMimeType, which normalizes the extension to its bare form and then either adds or replaces
 * the entry. GetContentType normalizes a name, path or extension the same way and looks it up.
 * Because SetMimeType reads the dictionary through GetContentType before writing, the dictionary
 * must exist before the first mapping is set. Lookups run only from extension to type; there is no
 * reverse mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PromoNet.Services.Client
{
    /// <summary>
    /// Maps file extensions to MIME content types and allows the
    /// mapping of any extension to be added or overridden.  Can be
    /// used without a reference to System.Web
    /// </summary>
    public class MimeMap
    {
        /// <summary>
        /// Returns the instance held by Singleton&lt;MimeMap&gt;. The constructor is private, so
        /// outside code cannot build a second map, and an override made through SetMimeType on this
        /// instance is seen by every caller that uses it.
        /// </summary>
        public static MimeMap Instance
        {
            get
            {
                return Singleton<MimeMap>.Instance;
            }
        }
        // This is the custom Dictionary used to override arbitrary mime-type mappings
        private Dictionary<string, string> MimeMappings { get; set; }
        
        private MimeMap() 
        {
            // Created first because every SetMimeType call below reads it. With OrdinalIgnoreCase,
            // "JPG", "Jpg" and "jpg" are one key, so a later SetMimeType in any casing replaces
            // the existing entry instead of adding another.
            MimeMappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // The table is order-sensitive: a later call for the same extension replaces the
            // earlier content type, so the last row for an extension wins.
            SetMimeType("application/x-chm", "chm");
            SetMimeType("application/envoy", "evy");
            SetMimeType("application/fractals", "fif");
            SetMimeType("application/futuresplash", "spl");
            SetMimeType("application/hta", "hta");
            SetMimeType("application/internet-property-stream", "acx");
            SetMimeType("application/mac-binhex40", "hqx");
            SetMimeType("application/msword", "doc");
            SetMimeType("application/msword", "dot");
            // Several extensions may share one content type; each call adds one extension key, and
            // only the extension side has to be distinct.
            SetMimeType("application/octet-stream", "bin");
            SetMimeType("application/octet-stream", "class");
            SetMimeType("application/octet-stream", "dms");
            SetMimeType("application/octet-stream", "exe");
            SetMimeType("application/octet-stream", "msi");
            SetMimeType("application/octet-stream", "lha");
            SetMimeType("application/octet-stream", "lzh");
            SetMimeType("application/oda", "oda");
            SetMimeType("application/olescript", "axs");
            SetMimeType("application/pdf", "pdf");
            SetMimeType("application/pics-rules", "prf");
            SetMimeType("application/pkcs10", "p10");
            SetMimeType("application/pkix-crl", "crl");
            SetMimeType("application/postscript", "ai");
            SetMimeType("application/postscript", "eps");
            SetMimeType("application/postscript", "ps");
            SetMimeType("application/rtf", "rtf");
            SetMimeType("application/set-payment-initiation", "setpay");
            SetMimeType("application/set-registration-initiation", "setreg");
            SetMimeType("application/vnd.ms-excel", "xla");
            SetMimeType("application/vnd.ms-excel", "xlc");
            SetMimeType("application/vnd.ms-excel", "xlm");
            SetMimeType("application/vnd.ms-excel", "xls");
            SetMimeType("application/vnd.ms-excel", "xlt");
            SetMimeType("application/vnd.ms-excel", "xlw");
            SetMimeType("application/vnd.ms-outlook", "msg");
            SetMimeType("application/vnd.ms-pkicertstore", "sst");
            SetMimeType("application/vnd.ms-pkiseccat", "cat");
            SetMimeType("application/vnd.ms-pkistl", "stl");
            SetMimeType("application/vnd.ms-powerpoint", "pot");
            SetMimeType("application/vnd.ms-powerpoint", "pps");
            SetMimeType("application/vnd.ms-powerpoint", "ppt");
            SetMimeType("application/vnd.ms-project", "mpp");
            SetMimeType("application/vnd.ms-works", "wcm");
            SetMimeType("application/vnd.ms-works", "wdb");
            SetMimeType("application/vnd.ms-works", "wks");
            SetMimeType("application/vnd.ms-works", "wps");
            SetMimeType("application/winhlp", "hlp");
            SetMimeType("application/x-bcpio", "bcpio");
            // This "cdf" entry does not survive construction: the application/x-netcdf row further
            // down sets "cdf" again and replaces it, so GetContentType("cdf") returns
            // application/x-netcdf.
            SetMimeType("application/x-cdf", "cdf");
            // Single-character extensions work the same way: "DEMO." + "z" gives "DEMO.z", whose
            // extension ".z" is cut to "z".
            SetMimeType("application/x-compress", "z");
            SetMimeType("application/x-compressed", "tgz");
            SetMimeType("application/x-cpio", "cpio");
            SetMimeType("application/x-csh", "csh");
            SetMimeType("application/x-director", "dcr");
            SetMimeType("application/x-director", "dir");
            SetMimeType("application/x-director", "dxr");
            SetMimeType("application/x-dvi", "dvi");
            SetMimeType("application/x-gtar", "gtar");
            SetMimeType("application/x-gzip", "gz");
            SetMimeType("application/x-hdf", "hdf");
            SetMimeType("application/x-internet-signup", "ins");
            SetMimeType("application/x-internet-signup", "isp");
            SetMimeType("application/x-iphone", "iii");
            SetMimeType("application/x-javascript", "js");
            SetMimeType("application/x-latex", "latex");
            SetMimeType("application/x-msaccess", "mdb");
            SetMimeType("application/x-mscardfile", "crd");
            SetMimeType("application/x-msclip", "clp");
            SetMimeType("application/x-msdownload", "dll");
            SetMimeType("application/x-msmediaview", "m13");
            SetMimeType("application/x-msmediaview", "m14");
            SetMimeType("application/x-msmediaview", "mvb");
            SetMimeType("application/x-msmetafile", "wmf");
            SetMimeType("application/x-msmoney", "mny");
            SetMimeType("application/x-mspublisher", "pub");
            SetMimeType("application/x-msschedule", "scd");
            SetMimeType("application/x-msterminal", "trm");
            SetMimeType("application/x-mswrite", "wri");
            SetMimeType("application/x-netcdf", "cdf");
            SetMimeType("application/x-netcdf", "nc");
            SetMimeType("application/x-perfmon", "pma");
            SetMimeType("application/x-perfmon", "pmc");
            SetMimeType("application/x-perfmon", "pml");
            SetMimeType("application/x-perfmon", "pmr");
            SetMimeType("application/x-perfmon", "pmw");
            SetMimeType("application/x-pkcs12", "p12");
            SetMimeType("application/x-pkcs12", "pfx");
            SetMimeType("application/x-pkcs7-certificates", "p7b");
            SetMimeType("application/x-pkcs7-certificates", "spc");
            SetMimeType("application/x-pkcs7-certreqresp", "p7r");
            SetMimeType("application/x-pkcs7-mime", "p7c");
            SetMimeType("application/x-pkcs7-mime", "p7m");
            SetMimeType("application/x-pkcs7-signature", "p7s");
            SetMimeType("application/x-sh", "sh");
            SetMimeType("application/x-shar", "shar");
            SetMimeType("application/x-shockwave-flash", "swf");
            SetMimeType("application/x-stuffit", "sit");
            SetMimeType("application/x-sv4cpio", "sv4cpio");
            SetMimeType("application/x-sv4crc", "sv4crc");
            SetMimeType("application/x-tar", "tar");
            SetMimeType("application/x-tcl", "tcl");
            SetMimeType("application/x-tex", "tex");
            SetMimeType("application/x-texinfo", "texi");
            SetMimeType("application/x-texinfo", "texinfo");
            SetMimeType("application/x-troff", "roff");
            // "t" and "tr" are separate keys; lookup matches whole keys, so "t" never matches "tr"
            // or "tar".
            SetMimeType("application/x-troff", "t");
            SetMimeType("application/x-troff", "tr");
            SetMimeType("application/x-troff-man", "man");
            SetMimeType("application/x-troff-me", "me");
            SetMimeType("application/x-troff-ms", "ms");
            SetMimeType("application/x-ustar", "ustar");
            SetMimeType("application/x-wais-source", "src");
            SetMimeType("application/x-x509-ca-cert", "cer");
            SetMimeType("application/x-x509-ca-cert", "crt");
            SetMimeType("application/x-x509-ca-cert", "der");
            SetMimeType("application/ynd.ms-pkipko", "pko");
            SetMimeType("application/zip", "zip");
            SetMimeType("audio/basic", "au");
            SetMimeType("audio/basic", "snd");
            SetMimeType("audio/mid", "mid");
            SetMimeType("audio/mid", "rmi");
            SetMimeType("audio/mpeg", "mp3");
            SetMimeType("audio/x-aiff", "aif");
            SetMimeType("audio/x-aiff", "aifc");
            SetMimeType("audio/x-aiff", "aiff");
            SetMimeType("audio/x-mpegurl", "m3u");
            SetMimeType("audio/x-pn-realaudio", "ra");
            SetMimeType("audio/x-pn-realaudio", "ram");
            SetMimeType("audio/x-wav", "wav");
            SetMimeType("image/bmp", "bmp");
            SetMimeType("image/cis-cod", "cod");
            SetMimeType("image/gif", "gif");
            SetMimeType("image/ief", "ief");
            SetMimeType("image/jpeg", "jpe");
            SetMimeType("image/jpeg", "jpeg");
            SetMimeType("image/jpeg", "jpg");
            SetMimeType("image/pipeg", "jfif");
            SetMimeType("image/png", "png");
            SetMimeType("image/svg+xml", "svg");
            SetMimeType("image/tiff", "tif");
            SetMimeType("image/tiff", "tiff");
            SetMimeType("image/x-cmu-raster", "ras");
            SetMimeType("image/x-cmx", "cmx");
            SetMimeType("image/x-icon", "ico");
            SetMimeType("image/x-portable-anymap", "pnm");
            SetMimeType("image/x-portable-bitmap", "pbm");
            SetMimeType("image/x-portable-graymap", "pgm");
            SetMimeType("image/x-portable-pixmap", "ppm");
            SetMimeType("image/x-rgb", "rgb");
            SetMimeType("image/x-xbitmap", "xbm");
            SetMimeType("image/x-xpixmap", "xpm");
            SetMimeType("image/x-xwindowdump", "xwd");
            SetMimeType("message/rfc822", "mht");
            SetMimeType("message/rfc822", "mhtml");
            SetMimeType("message/rfc822", "nws");
            SetMimeType("text/css", "css");
            // Extensions are plain strings, so an all-digit one such as "323" is stored and looked
            // up like any other.
            SetMimeType("text/h323", "323");
            SetMimeType("text/html", "htm");
            SetMimeType("text/html", "html");
            SetMimeType("text/html", "stm");
            SetMimeType("text/iuls", "uls");
            SetMimeType("text/plain", "bas");
            SetMimeType("text/plain", "c");
            SetMimeType("text/plain", "h");
            SetMimeType("text/plain", "txt");
            SetMimeType("text/richtext", "rtx");
            SetMimeType("text/scriptlet", "sct");
            SetMimeType("text/xml", "xml");
            SetMimeType("text/tab-separated-values", "tsv");
            SetMimeType("text/webviewhtml", "htt");
            SetMimeType("text/x-component", "htc");
            SetMimeType("text/x-setext", "etx");
            SetMimeType("text/x-vcard", "vcf");
            SetMimeType("video/mpeg", "mp2");
            SetMimeType("video/mpeg", "mpa");
            SetMimeType("video/mpeg", "mpe");
            SetMimeType("video/mpeg", "mpeg");
            SetMimeType("video/mpeg", "mpg");
            SetMimeType("video/mpeg", "mpv2");
            SetMimeType("video/quicktime", "mov");
            SetMimeType("video/quicktime", "qt");
            SetMimeType("video/x-la-asf", "lsf");
            SetMimeType("video/x-la-asf", "lsx");
            SetMimeType("video/x-ms-asf", "asf");
            SetMimeType("video/x-ms-asf", "asr");
            SetMimeType("video/x-ms-asf", "asx");
            SetMimeType("video/x-msvideo", "avi");
            SetMimeType("video/x-sgi-movie", "movie");
            SetMimeType("x-world/x-vrml", "flr");
            SetMimeType("x-world/x-vrml", "vrml");
            SetMimeType("x-world/x-vrml", "wrl");
            SetMimeType("x-world/x-vrml", "wrz");
            SetMimeType("x-world/x-vrml", "xaf");
            SetMimeType("x-world/x-vrml", "xof");
            // Added after the alphabetical run, which makes no difference because lookups do not
            // depend on insertion position and "flv" has no earlier entry to replace.
            SetMimeType("video/x-flv", "flv");
        }

        /// <summary>
        /// Returns the Content-Type that maps to the given extension
        /// </summary>
        /// <param name="extension">The file extension to lookup</param>
        /// <returns>Content-Type that maps to the given extension</returns>
        public string GetContentType(string extension)
        {
            //Trim the '.' from the extension string, if it exists at
            //the beginning
            if (extension.Contains("."))
                extension = Path.GetExtension(extension).TrimStart('.');
            
            // Worked cases: "jpg" has no dot and is looked up as is. "photo.JPG" becomes ".JPG"
            // through Path.GetExtension, then "JPG", which matches the jpg entry and gives
            // image/jpeg. ".png" stays ".png" and ends as "png". "backup.tar.gz" keeps only the
            // last part, "gz", and gives application/x-gzip. A dotted name with no extension
            // becomes an empty string, which matches nothing. A null argument throws at the
            // Contains call before any lookup.
            string contentType = null;
            // TryGetValue sets contentType to null on a miss, and a key stored with a null type
            // also reads back as null; SetMimeType relies on this null to choose between adding
            // and replacing.
            MimeMappings.TryGetValue(extension, out contentType);
            // Returned without a fallback, so an unknown extension reaches the caller as null
            // rather than as a default type.
            return contentType;
        }

        /// <summary>
        /// Adds a new MIME-Type to Extension mapping, or updates an existing one with a new mapping
        /// </summary>
        /// <param name="contentType">The Content-Type for the given file extension</param>
        /// <param name="extension">The file extension to map to the Content-Type</param>
        public void SetMimeType(string contentType, string extension)
        { 
            //Trim the '.' from the extension string, if it exists at
            //the beginning
            extension = Path.GetExtension("DEMO." + extension/*Fake name to please Path class*/).Substring(1);

            // The step above prefixes a dummy name so that Path.GetExtension sees a full file
            // name: "png" gives "DEMO.png" and ".png" gives "DEMO..png", and both end as "png",
            // while "tar.gz" ends as "gz". An empty extension gives "DEMO.", whose extension is
            // empty, so Substring(1) throws ArgumentOutOfRangeException. A null lookup result
            // leads to Add; otherwise the entry is replaced. A key already stored with a null type
            // also reads as null, so calling SetMimeType(null, ext) twice for one key reaches Add
            // again and throws ArgumentException.
            if (GetContentType(extension) == null)
                MimeMappings.Add(extension, contentType);
            else
                MimeMappings[extension] = contentType;
        }
    }
}
