using Amazon.SQS;
using Amazon.SQS.Model;
using NorsaVex.Common;
using Newtonsoft.Json;
using RestAPI;
using System.Net.Mail;
using System.Runtime.Serialization.Json;
using PelleRa.Models;
using PelleRa.Models.ChangeJobOrder;

namespace PelleRa
{
    public partial class API
    {
    }
}
