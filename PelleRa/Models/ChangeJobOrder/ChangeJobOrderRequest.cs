using PelleRa.Models.Common;

namespace PelleRa.Models.ChangeJobOrder
{
}
