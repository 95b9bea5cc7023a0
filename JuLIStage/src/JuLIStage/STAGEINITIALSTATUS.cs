/*
 * Decodes the stage's status byte into one flag per bit, then derives bInitAll and bInitAxis from
 * those flags; the parameterless constructor leaves every flag false.
 */
namespace JuLIStage
{
    public class STAGEINITIALSTATUS
    {
        public bool bInitXY;
        public bool bInitZ;
        public bool bInitFilter;
        public bool bInitCamera;
        public bool bFilterScrewType;
        public bool bUseHeating;
        public bool bInitFinal;
        public bool bInitAll;
        public bool bInitAxis;
        public STAGEINITIALSTATUS()
        {
            this.bInitXY = false;
            this.bInitZ = false;
            this.bInitFilter = false;
            this.bInitCamera = false;
            this.bInitFinal = false;
            this.bFilterScrewType = false;
            this.bUseHeating = false;
            this.bInitAxis = false;
        }

        /// <summary>
        /// Bit 0 is XY, bit 1 is Z, bit 2 is filter, bit 5 is filter screw type, bit 6 is heating
        /// and bit 7 is final. For example, 0x87 sets XY, Z, filter and final, so bInitAxis is true
        /// while bInitAll stays false because the camera flag is clear.
        /// </summary>
        public STAGEINITIALSTATUS(byte status)
        {
            this.bInitXY = ((status & 0x01) == 0x01);
            this.bInitZ = ((status >> 1 & 0x01) == 0x01);
            this.bInitFilter = ((status >> 2 & 0x01) == 0x01);
            this.bInitCamera = ((status >> 3 & 0x01) == 0x01);
            this.bInitCamera = ((status >> 4 & 0x01) == 0x01);
            this.bFilterScrewType = ((status >> 5 & 0x01) == 0x01);
            this.bUseHeating = ((status >> 6 & 0x01) == 0x01);
            this.bInitFinal = ((status >> 7 & 0x01) == 0x01);

            this.bInitAll = (this.bInitXY && this.bInitZ && this.bInitFilter && this.bInitCamera && this.bInitFinal);
            this.bInitAxis = this.bInitXY && this.bInitZ && this.bInitFilter;
        }
    }
}
