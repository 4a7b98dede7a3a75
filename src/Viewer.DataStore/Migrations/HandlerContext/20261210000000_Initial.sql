CREATE TABLE IF NOT EXISTS "__EFMigrationsHistory" (
    "MigrationId" TEXT NOT NULL CONSTRAINT "PK___EFMigrationsHistory" PRIMARY KEY,
    "ProductVersion" TEXT NOT NULL
);

CREATE TABLE "Handlers" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Handlers" PRIMARY KEY AUTOINCREMENT,
    "Type" INTEGER NOT NULL,
    "ProcessName" TEXT NOT NULL,
    "ProgramPath" TEXT NOT NULL
);

INSERT INTO "__EFMigrationsHistory" ("MigrationId", "ProductVersion")
VALUES ('20261210000000_Initial', '10.0.15');
