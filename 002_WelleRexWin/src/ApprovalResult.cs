/*
 * Holds the outcome of one approval call (result type, numeric code, request and response
 * telegrams, message) as values fixed in the constructor and exposed read-only.
 */
using System;


namespace WelleRex
{
    public class ApprovalResult
    {
        private ApprovalResultType _type;
        private int _code;
        private ITelegram _request;
        private ITelegram _response;
        private string _errMsg;

        /// <summary>
        /// Response may be null, which ApprovalHelper returns whenever validation fails before
        /// sending.
        /// </summary>
        public ApprovalResult( ApprovalResultType type, int code, ITelegram request, ITelegram response, string errMsg )
        {
            _type = type;
            _code = code;
            _request = request;
            _response = response;
            _errMsg = errMsg;
        }
        #region Properties
        public ApprovalResultType Type
        {
            get { return _type;}
        }
        public int Code
        {
            get { return _code;}
        }
        public ITelegram Request
        {
            get { return _request;}
        }
        public ITelegram Response
        {
            get { return _response;}
        }
        public string ErrorMessage
        {
            get { return _errMsg;}
        }
        #endregion
    }

}
