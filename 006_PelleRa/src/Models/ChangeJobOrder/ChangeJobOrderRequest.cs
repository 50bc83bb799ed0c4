using NorsaVex.Common.RotationEngine;
using PelleRa.Models.Common;

namespace PelleRa.Models.ChangeJobOrder
{
}
