// The files under src/CalviTra were once namespace CalviTra; their qualified CalviTra.X names remain.
global using CalviTra = JuLIStage;
// STATLibrary's namespace Information is the main program's Global (Global.CHANNEL, Global.DELEGATE, ...).
global using Global = Information;
// The older forms (FormAlertMessage and its kin) name the main program's resources JuLIStageRecoder.Properties.Resources.
global using JuLIStageRecoder = JuLIStage;
