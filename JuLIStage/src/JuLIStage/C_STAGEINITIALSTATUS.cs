/*
 * Unpacks a stage status byte into one initialization flag per part.
 */
using System.Windows.Forms;

namespace JuLIStage
{
     public class C_STAGEINITIALSTATUS
     {
          public bool bInitXY = false;
          public bool bInitZ = false;
          public bool bInitFilter = false;
          public bool bInitCamera = false;
          public bool bInitFinal = false;
          public bool bInitAll = false;
          /// <summary>
          /// bInitAll stays false from its initializer here.
          /// </summary>
          public C_STAGEINITIALSTATUS()
          {
               bInitXY = false;
               bInitZ = false;
               bInitFilter = false;
               bInitCamera = false;
               bInitFinal = false;
          }
          /// <summary>
          /// Bits 0 to 3 set XY, Z, filter and camera, bit 7 sets the final flag, and bits 4 to 6
          /// are ignored. For example, 0x8F sets all five flags, so bInitAll is true; 0x0F leaves
          /// bit 7 clear, so bInitAll is false.
          /// </summary>
          public C_STAGEINITIALSTATUS(byte status)
          {
               bInitXY = ((status & 0x1) == 0x1);
               bInitZ = (((status >> 1) & 0x1) == 0x1);
               bInitFilter = (((status >> 2) & 0x1) == 0x1);
               bInitCamera = (((status >> 3) & 0x1) == 0x1);
               bInitFinal = (((status >> 7) & 0x1) == 0x1);
               bInitAll = (bInitXY && bInitZ && bInitFilter && bInitCamera && bInitFinal);
          }
     }
}
