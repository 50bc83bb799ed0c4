using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RestAPI.Utility;
using NorsaVex.Common;
using System.Reflection;
using NorsaVex.Common.Models.Common;
using System.Runtime.InteropServices;

namespace NorsaVex.ClassLibrary
{
    /// <summary>
    /// Help local users syncronize with NorsaVex
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("NorsaVex.ClassLibrary")]
    public class NorsaVexLocal
    {
        /// <summary>
        /// Represents an NorsaVex client class that is defined in the NorsaVex.Common library
        /// </summary>
        /// <value>The NorsaVex client.</value>
        public NorsaVexClient NorsaVexClient { get; private set; } = new NorsaVexClient();

        private PelleRa.Client pelleRaClient = new PelleRa.Client();

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NorsaVex.ClassLibrary.NorsaVexLocal"/> class.
        /// </summary>
        public NorsaVexLocal()
        {

        }

        /// <summary>
        /// Syncrhonizes the student data between the local system and its associated NorsaVex partner.
        /// </summary>
        /// <returns>The error and response of the Synchronization as seen in <seealso cref="WebServicesOutput"/></returns>
        /// <param name="xmlInput">Xml input.</param>
        public string SyncNorsaVex(string xmlInput)
        {
            string result = string.Empty;
            WebServicesInput input = new WebServicesInput();
            WebServicesOutput output = new WebServicesOutput();
            int state = 0;
            try
            {
                input = XMLUtility.Deserialize<WebServicesInput>(xmlInput);

                // state records how far the call got, so the catch can say which step failed; each
                // increment must stay between its step and the next.
                state++;

                // Errors from the service call are already caught inside the private overload and
                // returned as an "F" output, so state 1 is reported only if something escapes that
                // handler.
                output = SyncNorsaVex(input);

                state++;

                result = ConvertToFormattedXML(output);
            }
            catch (Exception) // local system will handle its logging
            {
                output = new WebServicesOutput { ResponseCode = "F" };
                switch (state)
                {
                    case 0: output.ErrorDescription = GetNorsaVexError("Error deserializing input from ZalreRo"); break;
                    case 1: output.ErrorDescription = GetNorsaVexError("Error calling NorsaVex service"); break;
                    case 2: output.ErrorDescription = GetNorsaVexError("Error serializing output"); break;
                    default: output.ErrorDescription = GetNorsaVexError("General error"); break;
                }
                // If serializing the output threw, it is tried again here with a fresh output; a
                // throw at this point is not caught and reaches the COM caller.
                result = ConvertToFormattedXML(output);
            }
            return result;

        }

        private void SetClient(WebServicesCriteria criteria)
        {
            NorsaVexClient.Client = pelleRaClient;
        }

        private WebServicesOutput SyncNorsaVex(WebServicesInput input)
        {
            SetClient(input?.WebServicesCriteria);
            try
            {
                // Reflection looks up a public method on NorsaVexClient by the name sent in the
                // request, so a new service operation must be public, take one WebServicesInput
                // and return WebServicesOutput. A null or empty name makes GetMethod throw, which
                // the catch below turns into an "F" response.
                var method = NorsaVexClient.GetType().GetMethod(input?.WebServicesCriteria?.CallerMethod);
                if (method == null) throw new MissingMethodException($"Method Not Found: {input?.WebServicesCriteria?.CallerMethod}");

                return (WebServicesOutput)method.Invoke(NorsaVexClient, new object[] { input });
            }
            catch (Exception ex)
            {
                var output = new WebServicesOutput();
                // GetBaseException unwraps the TargetInvocationException that Invoke raises, so
                // the caller sees the service's own message rather than the reflection wrapper.
                output.ErrorDescription = "{NorsaVex Error} " + (ex.GetBaseException()?.Message ?? ex.Message);
                output.ResponseCode = "F";
                return output;
            }
        }

        /// <summary>
        /// Sample method for testing the NorsaVex Library
        /// </summary>
        /// <returns>The an xml formatted response of the reponse.</returns>
        /// <param name="input">Input.</param>
        public string HelloWorld(string input)
        {
            return "Hello " + input + ".";
        }


        private string GetNorsaVexError(string errorDescription)
        {
            return "{NorsaVex Error} " + errorDescription;
        }

        #region XMLOutputMethods
        public string ConvertToFormattedXML(WebServicesOutput output)
        {
            string result = string.Empty;

            if (output == null)
            {
                output = new WebServicesOutput { ErrorDescription = GetNorsaVexError("Output returned null"), ResponseCode = "F" };

            }
            // Appends rather than replaces, so settings already on the output are kept and the
            // client's settings follow them.
            output.ConfigSettings += NorsaVexClient.configSettings;
            string Namespace = ""; // If you want to specify a TNS, put it here
            XElement root = new XElement(Namespace + "WebServicesOutput");

            // Empty or whitespace fields produce no element at all, so the caller must treat a
            // missing element as empty.
            if (!String.IsNullOrWhiteSpace(output.ErrorDescription))
                root.Add(new XElement(Namespace + "ErrorDescription", output.ErrorDescription));
            if (!String.IsNullOrWhiteSpace(output.ResponseCode))
                root.Add(new XElement(Namespace + "ResponseCode", output.ResponseCode));
            if (!String.IsNullOrWhiteSpace(output.InputJSONFile))
                root.Add(new XElement(Namespace + "InputJSONFile", output.InputJSONFile));
            if (!String.IsNullOrWhiteSpace(output.OutputJSONFile))
                root.Add(new XElement(Namespace + "OutputJSONFile", output.OutputJSONFile));
            if (!String.IsNullOrWhiteSpace(output.ConfigSettings))
                root.Add(new XElement(Namespace + "ConfigSettings", output.ConfigSettings));

            if (output.PropertyList != null && output.PropertyList.Count > 0)
            {
                root.Add(GetXMLNodesFromPropertyList(output.PropertyList, true));
            }



            return root.ToString();
        }
        #endregion

        #region Reflect Methods



        /// <summary>
        /// The root call skips the outer property and walks its child list only, so it expects at
        /// least one entry in the list.
        /// </summary>
        private static XElement[] GetXMLNodesFromPropertyList(List<Property> propertyList, bool isRoot = false)
        {
            if (isRoot)
                propertyList = propertyList.First().PropertyList;

            List<XElement> nodes = new List<XElement>();

            XElement details = new XElement("PropertyList");
            bool hasAddedNode = false;

            // Nested lists are flattened: their nodes join the same array instead of being nested
            // under the parent.
            foreach (var prop in propertyList)
            {
                //if it has a property list
                if (prop.PropertyList != null && prop.PropertyList.Count > 0)
                {
                    var returnNodes = GetXMLNodesFromPropertyList(prop.PropertyList);
                    nodes.AddRange(returnNodes);
                }
                else if (!String.IsNullOrWhiteSpace(prop.Value)
                    && prop.Value.Contains(":"))
                {
                    // One PropertyList element collects the leaf values of this level, and it is
                    // added once, placed where the first such value was found.
                    if (!hasAddedNode)
                    {
                        nodes.Add(details);
                        hasAddedNode = true;
                    }
                    details.Add(new XElement("Value", prop.Value));
                }
            }
            return nodes.ToArray();
        }
        #endregion
    }
}
