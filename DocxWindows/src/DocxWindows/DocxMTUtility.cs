/*
 * Holds the native pointers and page arguments that a page-loading worker needs, and leaves the
 * actual work to a derived class through DoWorkObject. A derived class is built either with the
 * file, page info, object list, page number and type, or with only a default return code.
 * DoCleanup shuts down the current thread's dispatcher and sets m_Event after shutdown finishes,
 * so a waiting thread is released only then.
 */
using System;
using System.Threading;
using System.IO;
using System.Windows.Threading;

namespace DocxWindows
{
    abstract class DocxMTUtility
    {
        private unsafe _PDFOBJECTS* pDocxObjectsUtil;
        private unsafe _BITMAPHANDLE* pBitmapUtil;
        private int pageNumberUtil = 0;
        private int typeUtil = 0;
        private unsafe _LOADDISPATCH* pDispatchUtil;
        private unsafe char* m_pszFileName;
        private unsafe _RASTERIZEDOCOPTIONS* pRasterizeDocOptionsUtil;
        private unsafe _PAGEINFO* pPageInfoUtil;
        private unsafe tagREDIRECTIODATA* pRedirectIOData;
        private unsafe _DISPATCHEXTRA* pDispatchExtraUtil;
		private unsafe _INFODISPATCH* pInfoDispatch;
        protected int m_nRet;
        protected AutoResetEvent m_Event;
        protected abstract unsafe int DoWorkObject(Stream fileStream, _PAGEINFO* pPageInfo, _PDFOBJECTS* pDocxObjects, int pageNumber);

        /// <summary>
        /// Kept private so that derived classes must use one of the two protected constructors.
        /// </summary>
        private DocxMTUtility()
        {
            
        }
        /// <summary>
        /// Only stores the arguments; m_Event and m_nRet keep their field defaults here.
        /// </summary>
        protected unsafe DocxMTUtility(char* pszFile, _PAGEINFO* pPageInfo, _PDFOBJECTS* pDocxObjects, int pageNumber, int type)
        {
            m_pszFileName = pszFile;
            
            pPageInfoUtil = pPageInfo;
            pageNumberUtil = pageNumber;
            pDocxObjectsUtil = pDocxObjects;
            typeUtil = type;

        }

        protected unsafe DocxMTUtility(int nDefaultError)
        {
            m_Event = null;
            m_nRet = nDefaultError;
            m_pszFileName = null;
        }



        /// <summary>
        /// Does nothing when m_Event is null; otherwise the event is set from the ShutdownFinished
        /// handler, or at once in the branch without a dispatcher.
        /// </summary>
        protected void DoCleanup()
        {
            if (m_Event != null)
            {
                if (System.Windows.Threading.Dispatcher.CurrentDispatcher != null)
                {
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.ShutdownFinished
                        += CurrentDispatcher_ShutdownFinished;
                    Dispatcher.CurrentDispatcher.InvokeShutdown();
                }
                else
                {
                    m_Event.Set();
                }
            }
        }

        private void CurrentDispatcher_ShutdownFinished(object sender, EventArgs e)
        {
            // Unsubscribes first so the handler runs once per subscription; m_Event is read into a
            // local before the null check.
            Dispatcher.CurrentDispatcher.ShutdownFinished -= CurrentDispatcher_ShutdownFinished;
            AutoResetEvent resetEvent = m_Event;
            if (resetEvent != null)
            {
                resetEvent.Set();
            }
        }

    }
}
