// The files under src/CalviTra are pieces of the main program that name their namespace CalviTra.
global using CalviTra = JuLIStage;
