/*
 * Takes an XML request, deserializes it, calls the public TormeLorClient method named by the
 * request's CallerMethod through reflection, and returns the result as XML. Errors at any stage do
 * not escape. They come back as an output with ResponseCode "F" and a description prefixed by
 * GetLFMessagingError. Serialization flattens nested property lists and keeps only leaf values
 * that contain a colon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using TormeLor;
using TormeLor.Models.ReviewTrackers.Common;
using RestAPI.Utility;

namespace SOLDANO.API.ReviewTrackers
{
  [ComVisible(true)]
  [ProgId("SOLDANO.API.ReviewTrackers")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class ReviewTrackersClient
  {
    /// <summary>
    /// One client instance serves every call made on this object.
    /// </summary>
    private TormeLorClient TormeLorClient { get; set; } = new TormeLorClient();

    public ReviewTrackersClient()
    {
    }

    public string SyncTormeLorXML(string xmlInput)
    {
      var xmlOutput = string.Empty;

      var input = new WebServicesInput();
      var output = new WebServicesOutput();
      // Counts completed stages so the catch can report which one failed: 0 means deserializing, 1
      // means the call, 2 means serializing.
      var errorState = 0;
      try
      {
        input = XMLUtility.Deserialize<WebServicesInput>(xmlInput);
        errorState++;
        output = SyncTormeLor(input);
        errorState++;
        xmlOutput = ConvertToFormattedXML(output);
      }
      catch (Exception)
      {
        output = new WebServicesOutput { ResponseCode = "F" };
        switch (errorState)
        {
          case 0:
            output.ErrorDescription = GetLFMessagingError("Error deserializing input from ZalreRo");
            break;
          case 1:
            output.ErrorDescription = GetLFMessagingError("Error calling LFMessaging service");
            break;
          case 2:
            output.ErrorDescription = GetLFMessagingError("Error serializing output");
            break;
          default:
            output.ErrorDescription = GetLFMessagingError("General error");
            break;
        }
        xmlOutput = ConvertToFormattedXML(output);
      }
      return xmlOutput;
    }

    private WebServicesOutput SyncTormeLor(WebServicesInput input)
    {
      try
      {
        // A null CallerMethod makes GetMethod throw, and the catch below turns that into a failure
        // output.
        var method = TormeLorClient.GetType().GetMethod(input?.WebServicesCriteria?.CallerMethod);
        if (method == null)
        {
          throw new MissingMethodException("Method Not Found: " + input?.WebServicesCriteria?.CallerMethod);
        }
        // The target must take a single WebServicesInput. A return value of any other type becomes
        // null, which ConvertToFormattedXML reports as "Output returned null".
        return method.Invoke(TormeLorClient, new object[] { input }) as WebServicesOutput;
      }
      catch (Exception e)
      {
        // GetBaseException unwraps the TargetInvocationException that Invoke wraps around errors,
        // so the inner message is reported.
        return new WebServicesOutput { ErrorDescription = GetLFMessagingError(e.GetBaseException().Message), ResponseCode = "F" };
      }
    }

    private string GetLFMessagingError(string errorDescription)
    {
      return "{LFMessaging Error} " + errorDescription;
    }

    public string ConvertToFormattedXML(WebServicesOutput output)
    {
      if (output == null)
        output = new WebServicesOutput { ErrorDescription = GetLFMessagingError("Output returned null"), ResponseCode = "F" };

      var xmlOutput = new XElement("WebServicesOutput");
      if (!string.IsNullOrWhiteSpace(output.ErrorDescription))
        xmlOutput.Add(new XElement("ErrorDescription", output.ErrorDescription));
      if (!string.IsNullOrWhiteSpace(output.ResponseCode))
        xmlOutput.Add(new XElement("ResponseCode", output.ResponseCode));
      if (!string.IsNullOrWhiteSpace(output.ConfigSettings))
        xmlOutput.Add(new XElement("ConfigSettings", output.ConfigSettings));
      if (output.PropertyList != null && output.PropertyList.Count > 0)
        xmlOutput.Add(GetXMLNodesFromPropertyList(output.PropertyList, true));

      return xmlOutput.ToString();
    }

    private static XElement[] GetXMLNodesFromPropertyList(List<Property> propertyList, bool isRoot = false)
    {
      if (isRoot)
      {
        // Only the children of the first root entry are serialized. Any other root entries are
        // ignored.
        propertyList = propertyList.First().PropertyList;
      }


      var nodes = new List<XElement>();
      // All qualifying leaves at this level share one PropertyList element. It is placed in the
      // node list where the first such leaf appears, and nested lists are flattened in as
      // siblings. For example, [A with child "x:1", "k:v", "w"] yields [PropertyList(x:1),
      // PropertyList(k:v)], and "w" is dropped.
      var currentParent = new XElement("PropertyList");
      bool hasAddedParent = false;

      foreach (var prop in propertyList)
      {
        if (prop.PropertyList != null && prop.PropertyList.Count > 0)
        {
          var childNodes = GetXMLNodesFromPropertyList(prop.PropertyList);

          nodes.AddRange(childNodes);
        }
        else if (!string.IsNullOrWhiteSpace(prop.Value) && prop.Value.Contains(":"))
        {
          if (!hasAddedParent)
          {
            nodes.Add(currentParent);
            hasAddedParent = true;
          }

          currentParent.Add(new XElement("Value", prop.Value));
        }
      }

      return nodes.ToArray();
    }
  }
}
