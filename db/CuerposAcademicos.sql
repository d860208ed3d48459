-- Tables of the academic groups (cuerpos académicos) dialog, with the states catalog.
-- Plain T-SQL: runs on SQL Server and on the stand-in in stubs/SqlServer.

CREATE TABLE dbo.TipoEstado_CuerpoAcademico (
	Clave_estado_CA int NOT NULL PRIMARY KEY,
	Descripcion_Estado_CA nvarchar(50) NOT NULL
);

CREATE TABLE dbo.CuerposAcademicos (
	Clave_cuerpo_academico nvarchar(20) NOT NULL PRIMARY KEY,
	Descripcion_cuerpo_academico nvarchar(300) NOT NULL,
	Fecha_registro_promep datetime NOT NULL,
	Clave_Estado_CA int NOT NULL REFERENCES TipoEstado_CuerpoAcademico (Clave_estado_CA)
);

CREATE TABLE dbo.LGAC_CuerpoAcademico (
	Clave_LGAC nvarchar(20) NOT NULL PRIMARY KEY,
	Descripción_LGAC nvarchar(300) NOT NULL,
	Clave_cuerpo_academico nvarchar(20) NOT NULL REFERENCES CuerposAcademicos (Clave_cuerpo_academico),
	LGAC_Vigente bit NOT NULL
);

CREATE TABLE dbo.ProfesoresxCuerpoAcademico (
	rpe_profesor nvarchar(20) NOT NULL,
	Clave_cuerpo_academico nvarchar(20) NOT NULL REFERENCES CuerposAcademicos (Clave_cuerpo_academico),
	Fecha_inicio datetime NOT NULL,
	Fecha_termino datetime NULL,
	Clave_participacion int NULL,
	PRIMARY KEY (rpe_profesor, Clave_cuerpo_academico)
);

CREATE TABLE dbo.ProfesoresxLGAC (
	rpe_profesor nvarchar(20) NOT NULL,
	Clave_LGAC nvarchar(20) NOT NULL REFERENCES LGAC_CuerpoAcademico (Clave_LGAC),
	Fecha_inicio datetime NOT NULL,
	Fecha_final datetime NULL,
	Clave_cuerpo_academico nvarchar(20) NOT NULL,
	PRIMARY KEY (rpe_profesor, Clave_LGAC)
);

INSERT INTO dbo.TipoEstado_CuerpoAcademico (Clave_estado_CA, Descripcion_Estado_CA) VALUES
	(1, 'En Formación'),
	(2, 'En Consolidación'),
	(3, 'Consolidado');
