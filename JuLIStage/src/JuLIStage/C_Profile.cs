/*
 * Holds motor settings per axis, with Speed, Accelate and Reduction values, in separate Multi and
 * Single sets. Every axis defaults to 400 for Accelate and Reduction. Speed defaults to 50 for X
 * and Y and to 5 for Z.
 */
namespace JuLIStage
{
     public class C_MOTORPROFILEPARAM
     {
          public byte Speed = 50;
          public short Accelate = 400;
          public short Reduction = 400;

          /// <summary>
          /// The default arguments equal the field initializers, so new C_MOTORPROFILEPARAM() gives
          /// 50, 400, 400.
          /// </summary>
          public C_MOTORPROFILEPARAM(byte Speed = 50, short Accelate = 400, short Reduction = 400)
          {
               this.Speed = Speed;
               this.Accelate = Accelate;
               this.Reduction = Reduction;
          }
     }

     public class C_MOTORPROFILE
     {
          public C_MOTORPROFILEPARAM XAxisMultiParam = new C_MOTORPROFILEPARAM(50, 400, 400);
          public C_MOTORPROFILEPARAM YAxisMultiParam = new C_MOTORPROFILEPARAM(50, 400, 400);
          public C_MOTORPROFILEPARAM ZAxisMultiParam = new C_MOTORPROFILEPARAM(5, 400, 400);

          public C_MOTORPROFILEPARAM XAxisSingleParam = new C_MOTORPROFILEPARAM(50, 400, 400);
          public C_MOTORPROFILEPARAM YAxisSingleParam = new C_MOTORPROFILEPARAM(50, 400, 400);
          public C_MOTORPROFILEPARAM ZAxisSingleParam = new C_MOTORPROFILEPARAM(5, 400, 400);
     }
}
